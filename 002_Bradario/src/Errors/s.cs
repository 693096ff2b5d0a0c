namespace Errors
{
    /// <summary>
    /// One experience band of an explorer: the stages from a up to B make level btv.
    /// </summary>
    public sealed class s
    {
        public readonly int btv;

        public readonly int a;

        public readonly int B;

        public s(int level, int low, int high)
        {
            this.btv = level;
            this.a = low;
            this.B = high;
        }

        /// <summary>
        /// How full the band is at a stage counted from its start, from 0 to 1. A band with no
        /// width is full.
        /// </summary>
        public float A(int stage)
        {
            return this.B > this.a ? System.Math.Min(1f, (float)stage / (this.B - this.a)) : 1f;
        }
    }
}
