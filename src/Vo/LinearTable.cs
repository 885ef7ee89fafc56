using System;
namespace Vo
{
    /// <summary>
    /// A value that grows by a fixed step from its base.
    /// </summary>
    [Serializable]
    public class LinearTable
    {
        public int baseValue;
        public int step;

        public int GetValue(int x)
        {
            return baseValue + step * x;
        }
    }
}
