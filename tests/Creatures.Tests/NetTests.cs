/*
 * Checks two network helpers: the seeded NorreNor.Random generator, which must give matching draws
 * for matching seeds, and the StreamRead wrapper, which counts the bytes read through it.
 */
using System.IO;
using SilentOrbit.ProtocolBuffers;
using Xunit;

public class NetTests
{
    [Fact]
    public void TwoGeneratorsWithOneSeedDrawTheSameNumbersWithinTheBounds()
    {
        NorreNor.Random mine = new NorreNor.Random();
        NorreNor.Random theirs = new NorreNor.Random();
        mine.SetSeed(20261214);
        theirs.SetSeed(20261214);
        // Every draw from NextRand(5, 17) falls in 5 to 16, so the upper bound is excluded.
        // sync_count_ counts the draws and reaches 100 after the loop.
        for (int i = 0; i < 100; i++)
        {
            ulong drawn = mine.NextRand(5, 17);
            Assert.Equal(theirs.NextRand(5, 17), drawn);
            Assert.InRange(drawn, 5UL, 16UL);
        }
        Assert.Equal(100, mine.sync_count_);

        mine.SetSeed(7);
        theirs.SetSeed(8);
        Assert.NotEqual(mine.NextRand(1000000), theirs.NextRand(1000000));
    }

    [Fact]
    public void StreamReadCountsTheBytesReadThroughIt()
    {
        MemoryStream inner = new MemoryStream(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 });
        // Reading starts at position 2, and one byte plus five bytes makes 6. Position reports
        // those 6, not the inner stream's 8, while Length is the inner stream's 10.
        inner.Position = 2;
        using (StreamRead stream = new StreamRead(inner))
        {
            stream.ReadByte();
            Assert.Equal(5, stream.Read(new byte[5], 0, 5));
            Assert.Equal(6, stream.BytesRead);
            Assert.Equal(6, stream.Position);
            Assert.Equal(10, stream.Length);
        }
    }
}
