using System;
using creatures;

namespace Creatures
{
    /// <summary>
    /// The user's profile. An account without one has not made its user yet; a duel left in
    /// battle is resumed.
    /// </summary>
    public class RequestGetMyInfo : RequestGameInfo
    {
        public RequestGetMyInfo(RequestGameInfoProcessor requestProcessor) : base(C2S_Command.GET_MY_INFO, REQUEST_TARGET.GAME, requestProcessor)
        {
        }

        /// <summary>
        /// The day's first login is told from the last login day the device keeps.
        /// </summary>
        public override void CallbackFunc(Response msg)
        {
            UserSaveGameData userSaveGameData = GSingleton<UserSaveGameData>.instance;
            GSingleton<StorageUser>.instance.isTodayFirstLogin = userSaveGameData.lastLoginDate != DateTime.Today;
            userSaveGameData.lastLoginDate = DateTime.Today;

            GSingleton<StorageUser>.instance.SetMyInfo(msg.my_info);
            if (msg.my_info == null)
            {
                _requestProcessor.isMyInfoEmpty = true;
                return;
            }

            if (msg.duel_snapshot != null && msg.duel_snapshot.state == DuelSnapshot.State.BATTLE)
            {
                GSingleton<StorageArena>.instance.duelState = msg.duel_snapshot.state;
                GSingleton<StorageArena>.instance.duelSnapshot = msg.duel_snapshot;
                _requestProcessor.isReconnectArena = true;
            }
        }
    }
}
