namespace DllBasicStruct
{
    /// <summary>
    /// 坐标点，值类型：List.Contains 按值比较。
    /// </summary>
    public struct POS
    {
        public int posX;
        public int posY;
        public int posZ;
        public int angle;
        public int minValue;
        public int maxValue;

        /// <summary>
        /// All six fields take part in equality, so matching x and y with a different angle or
        /// range is a different point.
        /// </summary>
        public POS(int posX, int posY, int posZ, int angle, int minValue, int maxValue)
        {
            this.posX = posX;
            this.posY = posY;
            this.posZ = posZ;
            this.angle = angle;
            this.minValue = minValue;
            this.maxValue = maxValue;
        }
    }
}
