/*
 * Checks how CreaturesConfig picks its login server. With the reset flag cleared by reflection,
 * InitializeLoginServerInfo takes the address, port and protocol version from the connect target
 * and service nation. Once DoResetLoginServerInfo has set values, those values win for any target.
 */
using System.Reflection;
using Creatures;
using Xunit;

public class ConfigTests
{
    [Fact]
    public void EachTargetAndNationGetsItsOwnLoginServerUntilOneIsSet()
    {
        // The title's start sets an address for the rest of the run; this test starts before it.
        typeof(CreaturesConfig).GetField("_isResetLoginServerInfo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        // Target and nation are read again on each call, so the second pair's call overwrites all
        // three values from the first.
        CreaturesConfig._connectTarget = ConnectTarget.qc;
        CreaturesConfig.serviceNation = ServiceNations.Global;
        CreaturesConfig.InitializeLoginServerInfo();
        Assert.Equal(("qc-farm.operator-b.example", 21571, "1.17.0"),
            (CreaturesConfig._loginServerIP, CreaturesConfig._loginServerPort, CreaturesConfig._protocolVersion));

        CreaturesConfig._connectTarget = ConnectTarget.live;
        CreaturesConfig.serviceNation = ServiceNations.MJ;
        CreaturesConfig.InitializeLoginServerInfo();
        Assert.Equal(("dzs2.operator-d.example", 10571, "1.19.0"),
            (CreaturesConfig._loginServerIP, CreaturesConfig._loginServerPort, CreaturesConfig._protocolVersion));

        // From here on the set triple is expected whatever the target.
        CreaturesConfig.DoResetLoginServerInfo("127.0.0.1", 40571, "9.9.9");
        // Both live and develop give the set address, so the reset overrides the choice by target.
        foreach (ConnectTarget target in new[] { ConnectTarget.live, ConnectTarget.develop })
        {
            CreaturesConfig._connectTarget = target;
            CreaturesConfig.serviceNation = ServiceNations.KOR;
            CreaturesConfig.InitializeLoginServerInfo();
            Assert.Equal(("127.0.0.1", 40571, "9.9.9"),
                (CreaturesConfig._loginServerIP, CreaturesConfig._loginServerPort, CreaturesConfig._protocolVersion));
        }
    }
}
