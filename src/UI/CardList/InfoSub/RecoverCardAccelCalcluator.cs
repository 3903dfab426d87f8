namespace UI.CardList.InfoSub
{
    /// <summary>
    /// Growing a card in an egg: time and FP.
    /// </summary>
    public static class RecoverCardAccelCalcluator
    {
        /// <summary>
        /// Minutes to grow one level: the level's experience times minutePerExp, rounded up, plus
        /// baseMinute. Example: 1200 exp, 0.1 and 15: 135 minutes.
        /// </summary>
        public static int GetHatchTimeMin(long exp, float minutePerExp, int baseMinute)
        {
            return (int)System.Math.Ceiling(exp * minutePerExp) + baseMinute;
        }

        /// <summary>
        /// FP to grow a card: fpBase plus fpAdd per level.
        /// </summary>
        public static int GetFpCost(int fpBase, int fpAdd, int level)
        {
            return fpBase + fpAdd * level;
        }
    }
}
