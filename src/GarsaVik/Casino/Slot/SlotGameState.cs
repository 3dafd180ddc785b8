using UnityEngine;

namespace GarsaVik.Casino.Slot
{
    /// <summary>
    /// Contains the list of valid states a slot game can have
    /// </summary>
    public sealed class SlotGameState
    {
        /// <summary>
        /// To indicate technically the game has been loaded
        /// </summary>
        public const string GAME_LOAD_SUCCESS = "loadSuccess";

        /// <summary>
        /// To indicate that the game failed to load successfully
        /// </summary>
        public const string GAME_LOAD_FAIL = "loadFail";

        /// <summary>
        /// To indicate that the on button press, the game spin must be triggered
        /// </summary>
        public const string SPIN_TRIGGERED = "spinStarted";

        /// <summary>
        /// To indicate that the spinning is completed and the reel stop have to be triggered
        /// </summary>
        public const string SPIN_STOPPED = "spinStopped";

        /// <summary>
        /// To indicate that the game should trigger the animations
        /// </summary>
        public const string ANIMATION_TRIGGERED = "animation";

        /// <summary>
        /// to tell the game that the provided symbol combination is a wrong combination.
        /// </summary>
        public const string SYMBOL_MISMATCHED = "symbolMismatch";

        /// <summary>
        /// To tell the client that the bonus win has just to be calculated and intimated
        /// </summary>
        public const string BONUS_TRIGGERED = "bonus";

        /// <summary>
        /// to tell the client that the freespin win has just to be calculated and intimated
        /// </summary>
        public const string FREESPIN_TRIGGERED = "freespin";
    }
}
