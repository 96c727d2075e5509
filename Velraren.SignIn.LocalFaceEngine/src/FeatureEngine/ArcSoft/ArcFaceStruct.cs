/*
 * Declares sequential-layout structs that mirror native face SDK structures so they can be passed
 * through P/Invoke. Their IntPtr fields point to unmanaged buffers, and a neighbouring size or
 * count field gives the extent of each buffer. MRECT turns edge coordinates into a
 * System.Drawing.Rectangle, and FaceInfo pairs one face's position with its feature.
 */
using System;
using System.Diagnostics.Contracts;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace Velraren.SignIn.LocalFaceEngine.FeatureEngine.ArcSoft
{
    class ArcFaceStruct
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct ASF_FaceFeature
        {
            /// <summary>
            /// Points to the unmanaged feature bytes; FeatureSize gives how many bytes belong to
            /// it.
            /// </summary>
            public IntPtr Feature;//byte[]

            [MarshalAs(UnmanagedType.I4)]
            public Int32 FeatureSize;
        }

        /// <summary>
        /// FaceNum is the face count that goes with the two pointer fields below, whose element
        /// types are named in their own comments.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ASF_MultiFaceInfo
        {
            /// <summary>
            /// MRECT
            /// </summary>
            public IntPtr FaceRect;

            /// <summary>
            /// int[]
            /// </summary>
            public IntPtr FaceOrient;

            [MarshalAs(UnmanagedType.I4)]
            public Int32 FaceNum;
        }

        /// <summary>
        /// 矩形定义结构体
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MRECT
        {
            /// <summary>
            /// 左
            /// </summary>
            public Int32 Left;

            /// <summary>
            /// 上
            /// </summary>
            public Int32 Top;

            /// <summary>
            /// 右
            /// </summary>
            public Int32 Right;

            /// <summary>
            /// 下
            /// </summary>
            public Int32 Bottom;

            /// <summary>
            /// 矩形
            /// </summary>
            public Rectangle Rectangle
            {
                get
                {
                    // Width and height are taken from opposite edges. For example, Left 10, Top
                    // 20, Right 110, Bottom 170 gives a 100 by 150 rectangle at (10, 20). Edges
                    // given in the wrong order give negative sizes.
                    return new Rectangle(Left, Top, Right - Left, Bottom - Top);
                }
            }
        }

        /// <summary>
        /// 点定义结构体
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MPOINT
        {
            /// <summary>
            /// X轴
            /// </summary>
            public int X;

            /// <summary>
            /// Y轴
            /// </summary>
            public int Y;
        }

        /// <summary>
        /// 单人面部信息
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ASF_SingleFaceInfo
        {
            /// <summary>
            /// MRECT is held by value, so its four ints are laid out inline ahead of FaceOrient, as
            /// in a flat native struct.
            /// </summary>
            public MRECT FaceRect;
            public int FaceOrient;
        }

        /// <summary>
        /// 计算图像容器结构体
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CalcImageData
        {
            /// <summary>
            /// Only Width, Height and the data pointer are carried; no stride or pixel format is
            /// part of this struct.
            /// </summary>
            public int Width;
            public int Height;
            public IntPtr Data;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct ASF_VERSION
        {
            /// <summary>
            /// Each LPStr field is marshaled from a native ANSI string pointer into a managed
            /// string.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string Version;
            [MarshalAs(UnmanagedType.LPStr)]
            public string BuildDate;
            [MarshalAs(UnmanagedType.LPStr)]
            public string CopyRight;
        }

        /// <summary>
        /// Used only on the managed side and has no StructLayout attribute, although C# structs are
        /// laid out sequentially by default anyway.
        /// </summary>
        public struct FaceInfo
        {
            public ASF_SingleFaceInfo SingleFaceInfo;

            public ASF_FaceFeature FaceFeature;
        }
    }
}
