/*
 * Holds each round's timer two seconds before it runs out: every frame, once a round has started,
 * it moves the round's start time forward by however far elapsed time has passed that point, and
 * logs one notice per round.
 */
using MelonLoader;
[assembly: MelonInfo(typeof(PitOfGoblinUnlimitedTime.UnlimitedRoundTime), "Unlimited Round Time", "1.0.0", null)]

namespace PitOfGoblinUnlimitedTime
{
    public sealed class UnlimitedRoundTime : MelonMod
    {
        /// <summary>
        /// Reset whenever no round is running, so each new round logs its notice once.
        /// </summary>
        private bool _announcedRound;

        public override void OnInitializeMelon()
        {
            LoggerInstance.Msg("Unlimited Round Time loaded. The round pauses shortly before its warning phase.");
        }

        public override void OnUpdate()
        {
            try
            {
                var round = Il2CppGame.Gameplay.GameMode_Round.Instance;
                if (round is null || !round.m_gameStarted)
                {
                    _announcedRound = false;
                    return;
                }

                // For example, RoundTime 120 gives 118; rounds shorter than two seconds clamp to
                // 0.
                var freezeAt = round.RoundTime - 2f;
                if (freezeAt < 0f)
                {
                    freezeAt = 0f;
                }

                var elapsed = round.ElapsedGameTime;
                if (elapsed >= freezeAt)
                {
                    // For example, elapsed 118.5 with freezeAt 118 shifts m_startTime by 0.5.
                    round.m_startTime += elapsed - freezeAt;
                }

                if (!_announcedRound)
                {
                    _announcedRound = true;
                    LoggerInstance.Msg("Round timer will pause with two seconds remaining.");
                }
            }
            catch
            {
                // Errors are swallowed, so the next frame tries again.
                LoggerInstance.Warning("Timer update failed.");
            }
        }
    }
}
