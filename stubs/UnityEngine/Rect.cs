// Stand-in for the Unity engine: the 2D rectangle value type (x, y is the minimum corner).
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Rect
    {
        private float mX;
        private float mY;
        private float mWidth;
        private float mHeight;

        public Rect(float x, float y, float width, float height)
        {
            mX = x;
            mY = y;
            mWidth = width;
            mHeight = height;
        }

        public float x { get { return mX; } set { mX = value; } }
        public float y { get { return mY; } set { mY = value; } }
        public float width { get { return mWidth; } set { mWidth = value; } }
        public float height { get { return mHeight; } set { mHeight = value; } }

        /// <summary>
        /// With a negative width this stub gives the smaller of x and x + width, unlike Unity,
        /// whose xMin is x itself; so Contains here also accepts points inside a rect of negative
        /// size.
        /// </summary>
        public float xMin { get { return Math.Min(mX, mX + mWidth); } }
        public float yMin { get { return Math.Min(mY, mY + mHeight); } }
        public float xMax { get { return Math.Max(mX, mX + mWidth); } }
        public float yMax { get { return Math.Max(mY, mY + mHeight); } }

        public void Set(float x, float y, float width, float height)
        {
            mX = x;
            mY = y;
            mWidth = width;
            mHeight = height;
        }

        public bool Contains(Vector2 point)
        {
            return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
        }

        public bool Contains(Vector3 point)
        {
            return Contains(new Vector2(point.x, point.y));
        }

        public override bool Equals(object other)
        {
            return other is Rect o && mX.Equals(o.mX) && mY.Equals(o.mY) && mWidth.Equals(o.mWidth) && mHeight.Equals(o.mHeight);
        }

        public override int GetHashCode() { return HashCode.Combine(mX, mY, mWidth, mHeight); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", mX, mY, mWidth, mHeight);
        }
    }
}
