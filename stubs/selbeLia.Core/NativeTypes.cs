// Stand-in for the native types of the browser core's original build, which are outside code: the
// C++ standard library's tree and vector shapes (std) and the browser SDK's handle slots, counted
// pointers and settings structures (V). Only their sizes matter; Module1 reaches their fields by offset.
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct az
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct bv
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct KE
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 28)]
	internal struct i8
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct np
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ay
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct bs
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct cd
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ce
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ch
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct cl
	{
	}

	internal struct cg
	{
	}

	internal struct ck
	{
	}

	internal struct cm
	{
	}

	internal struct nS
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct ci
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct ba
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct co
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 40)]
	internal struct cj
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct cn
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct bc
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct cr
	{
	}
}

namespace V
{
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct br
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct bt
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct bu
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct bw
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct bx
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct bz
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct ca
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct iZ
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct i4
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct iC
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct iY
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct iM
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct i0
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct iz
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct cb
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct nV
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct cc
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct ni
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct nH
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct nQ
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct Qh
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct QD
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct QI
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct Ql
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct nj
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct Vd
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct Qi
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct Qn
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct QH
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct QF
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct be
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct Qf
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct bf
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct Qo
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct QS
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct Qv
	{
	}

	internal struct im
	{
	}

	internal struct CefValue
	{
	}

	internal struct CefApp
	{
	}

	internal struct V7
	{
	}

	internal struct q0
	{
	}

	internal struct QG
	{
	}

	internal struct qd
	{
	}

	internal struct QQ
	{
	}

	internal struct qy
	{
	}

	internal struct q2
	{
	}

	internal struct Qu
	{
	}

	internal struct qR
	{
	}

	internal struct VO
	{
	}

	internal struct Vb
	{
	}

	internal struct VP
	{
	}

	internal struct VX
	{
	}

	internal struct Vh
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 200)]
	internal struct VW
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 192)]
	internal struct nv
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 48)]
	internal struct Vs
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 40)]
	internal struct no
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 20)]
	internal struct VU
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct nE
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 100)]
	internal struct nn
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 88)]
	internal struct nh
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 208)]
	internal struct nF
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 200)]
	internal struct nD
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 36)]
	internal struct nr
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 28)]
	internal struct nU
	{
	}
}
