namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// A counter on screen that runs to a new number over half a second instead of jumping: an
    /// AnimatedBigValue kept to whole numbers that fit an int.
    /// </summary>
    public struct AnimatedValue
    {
        private AnimatedBigValue value;

        /// <summary>
        /// Shows the number at once, with no run.
        /// </summary>
        public void Reset(int number)
        {
            this.value.Reset(number);
        }

        /// <summary>
        /// Sets the number to run to.
        /// </summary>
        public void SetValue(int number)
        {
            this.value.SetValue(number);
        }

        public int GetValue()
        {
            return (int)(long)this.value.GetValue();
        }

        /// <summary>
        /// Moves the shown number on; true when it changed and must be drawn again.
        /// </summary>
        public bool Update(float deltaTime)
        {
            return this.value.Update(deltaTime);
        }
    }
}
