using System;
using UnityEngine;

namespace Dallato
{
    /// <summary>
    /// A box given by its min corner (X, Y, Z) and its size. Setting a min edge keeps the max edge
    /// where it is and setting a max edge keeps the min edge; setting X, Y or Z moves the box.
    /// </summary>
    [Serializable]
    public struct Volume
    {
        public float X;
        public float Y;
        public float Z;
        public float Width;
        public float Height;
        public float Depth;

        public float XMin
        {
            get { return X; }
            set { Width += X - value; X = value; }
        }

        public float XMax
        {
            get { return X + Width; }
            set { Width = value - X; }
        }

        public float YMin
        {
            get { return Y; }
            set { Height += Y - value; Y = value; }
        }

        public float YMax
        {
            get { return Y + Height; }
            set { Height = value - Y; }
        }

        public float ZMin
        {
            get { return Z; }
            set { Depth += Z - value; Z = value; }
        }

        public float ZMax
        {
            get { return Z + Depth; }
            set { Depth = value - Z; }
        }

        /// <summary>
        /// Width, height and depth.
        /// </summary>
        public Vector3 Size
        {
            get { return new Vector3(Width, Height, Depth); }
        }

        public void Set(Volume other)
        {
            this = other;
        }

        /// <summary>
        /// The world-space box enclosing this volume, read in the local space of the given
        /// transform.
        /// </summary>
        public Bounds GetWorldBounds(Transform space)
        {
            Matrix4x4 m = space.localToWorldMatrix;
            Bounds bounds = new Bounds(m.MultiplyPoint3x4(new Vector3(XMin, YMin, ZMin)), Vector3.zero);
            for (int corner = 1; corner < 8; corner++)
            {
                bounds.Encapsulate(m.MultiplyPoint3x4(new Vector3(
                    (corner & 1) == 0 ? XMin : XMax,
                    (corner & 2) == 0 ? YMin : YMax,
                    (corner & 4) == 0 ? ZMin : ZMax)));
            }
            return bounds;
        }
    }
}
