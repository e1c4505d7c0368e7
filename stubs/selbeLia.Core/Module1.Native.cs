// Stand-in for the outside code that Module1 calls in the browser core's original build: the C
// runtime (libc through DllImport), the C++ standard library's tree internals and the browser SDK's
// counted-pointer and settings-structure helpers, written from what Module1's callers show.
using System;
using System.Runtime.InteropServices;
using std;
using V;

internal partial class Module1
{
	[DllImport("libc", EntryPoint = "memset")]
	internal unsafe static extern void* memset(void* _Dst, int _Val, uint _Size);

	[DllImport("libc", EntryPoint = "malloc")]
	internal unsafe static extern void* @new(uint _Size);

	[DllImport("libc", EntryPoint = "free")]
	internal unsafe static extern void delete(void* _Ptr);

	internal static void dui()
	{
		throw new OutOfMemoryException();
	}

	/// <summary>
	/// Iterators are not tracked: bvx checks nothing and iterators compare only their first word.
	/// </summary>
	internal unsafe static void clk(KE* a, void* _Pcont)
	{
	}

	/// <summary>
	/// Buys the head node: left, parent and right point at itself, and it is black and nil.
	/// </summary>
	internal unsafe static int bxd(ch* a)
	{
		cj* ptr = bxh((ck*)a, 1u);
		*bwg(ptr) = ptr;
		*bwh(ptr) = ptr;
		*bwi(ptr) = ptr;
		*bww(ptr) = 1;
		*bwx(ptr) = 1;
		return (int)ptr;
	}

	internal unsafe static void bvv(ch* a, int _Head)
	{
		cj* ptr = (cj*)_Head;
		bxt((ck*)a, bwg(ptr));
		bxt((ck*)a, bwh(ptr));
		bxt((ck*)a, bwi(ptr));
		bwf((ck*)a, ptr, 1u);
	}

	/// <summary>
	/// Buys a red node linked to the head, holding a copy of the 24-byte value at offset 16.
	/// </summary>
	internal unsafe static cj* byk(ce* a, bc* _Val)
	{
		cj* ptr = bxh((ck*)a, 1u);
		cj* head = *(cj**)a;
		*bwg(ptr) = head;
		*bwh(ptr) = head;
		*bwi(ptr) = head;
		*bww(ptr) = 0;
		*bwx(ptr) = 0;
		*bwy(ptr) = *(cn*)_Val;
		return ptr;
	}

	internal unsafe static cj** byh(cj** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void byi(cm* a, cj** _Ptr, cj** _Val)
	{
		*_Ptr = *_Val;
	}

	internal unsafe static void byc(cj** _Left, cj** _Right)
	{
		cj* ptr = *_Left;
		*_Left = *_Right;
		*_Right = ptr;
	}

	internal unsafe static void bye(cm* a, cj** _Ptr)
	{
	}

	internal unsafe static void byg(cm* a, cn* _Ptr)
	{
	}

	/// <summary>
	/// Inserts _Newnode, ordered by the int at the start of its value, keys unique. A key already
	/// present frees _Newnode and gives that key's node with false; otherwise _Newnode is linked,
	/// counted and the tree rebalanced, and it is given with true.
	/// </summary>
	internal unsafe static void byl(bs* a, cr* b, [MarshalAs(UnmanagedType.U1)] bool _Leftish, cn* _Val, cj* _Newnode)
	{
		cj* head = *(cj**)a;
		cj* parent = head;
		cj* ptr = *bwr(a);
		bool left = true;
		while (*bwx(ptr) == 0)
		{
			if (*(int*)bwy(ptr) == *(int*)_Val)
			{
				bxw((ck*)a, _Val);
				bwf((ck*)a, _Newnode, 1u);
				*(cj**)b = ptr;
				*((byte*)b + 4) = 0;
				return;
			}
			parent = ptr;
			left = *(int*)_Val < *(int*)bwy(ptr);
			ptr = left ? *bwg(ptr) : *bwi(ptr);
		}
		*bwh(_Newnode) = parent;
		if (parent == head)
		{
			*bwr(a) = _Newnode;
			*bwa(a) = _Newnode;
			*bwq(a) = _Newnode;
		}
		else if (left)
		{
			*bwg(parent) = _Newnode;
			if (parent == *bwa(a))
			{
				*bwa(a) = _Newnode;
			}
		}
		else
		{
			*bwi(parent) = _Newnode;
			if (parent == *bwq(a))
			{
				*bwq(a) = _Newnode;
			}
		}
		*(int*)((nint)a + 4) = *(int*)((nint)a + 4) + 1;
		// While the parent is red it is not the root, so the grandparent is a real node.
		for (ptr = _Newnode; *bww(*bwh(ptr)) == 0; )
		{
			parent = *bwh(ptr);
			cj* grand = *bwh(parent);
			bool parentLeft = parent == *bwg(grand);
			cj* uncle = parentLeft ? *bwi(grand) : *bwg(grand);
			if (*bww(uncle) == 0)
			{
				*bww(parent) = 1;
				*bww(uncle) = 1;
				*bww(grand) = 0;
				ptr = grand;
				continue;
			}
			if (parentLeft && ptr == *bwi(parent))
			{
				ptr = parent;
				bwp(a, ptr);
			}
			else if (!parentLeft && ptr == *bwg(parent))
			{
				ptr = parent;
				bws(a, ptr);
			}
			*bww(*bwh(ptr)) = 1;
			*bww(grand) = 0;
			if (parentLeft)
			{
				bws(a, grand);
			}
			else
			{
				bwp(a, grand);
			}
		}
		*bww(*bwr(a)) = 1;
		*(cj**)b = _Newnode;
		*((byte*)b + 4) = 1;
	}

	/// <summary>
	/// Erases the subtree at _Rootnode: the right subtree by recursion, then down the left side.
	/// </summary>
	internal unsafe static void bwo(bs* a, int _Rootnode)
	{
		cj* ptr = (cj*)_Rootnode;
		while (*bwx(ptr) == 0)
		{
			bwo(a, *(int*)bwi(ptr));
			cj* left = *bwg(ptr);
			bxw((ck*)a, bwy(ptr));
			bwf((ck*)a, ptr, 1u);
			ptr = left;
		}
	}

	/// <summary>
	/// An empty tree as the three-argument buy makes, then a node-for-node copy of _Right.
	/// </summary>
	internal unsafe static bs* buy(bs* a, bs* _Right)
	{
		buy(a, null, null);
		cj* root = _Copy(a, *bwr(_Right), *(cj**)a);
		*bwr(a) = root;
		if (*bwx(root) == 0)
		{
			*bwa(a) = bxa(root);
			*bwq(a) = bwz(root);
		}
		*(int*)((nint)a + 4) = *(int*)((nint)_Right + 4);
		return a;

		static cj* _Copy(bs* a, cj* _Rootnode, cj* _Wherenode)
		{
			if (*bwx(_Rootnode) != 0)
			{
				return *(cj**)a;
			}
			cj* ptr = byk((ce*)a, (bc*)bwy(_Rootnode));
			*bwh(ptr) = _Wherenode;
			*bww(ptr) = *bww(_Rootnode);
			*bwg(ptr) = _Copy(a, *bwg(_Rootnode), ptr);
			*bwi(ptr) = _Copy(a, *bwi(_Rootnode), ptr);
			return ptr;
		}
	}

	internal unsafe static void bsk(iC* a, V7* p)
	{
		*(int*)a = (int)p;
	}

	internal unsafe static void bso(iY* a, q0* p)
	{
		*(int*)a = (int)p;
	}

	internal unsafe static void bsq(iM* a, QG* p)
	{
		*(int*)a = (int)p;
	}

	internal unsafe static void bss(i0* a, qd* p)
	{
		*(int*)a = (int)p;
	}

	internal unsafe static void bsu(iz* a, QQ* p)
	{
		*(int*)a = (int)p;
	}

	internal unsafe static void bve(cb* a, qy* p)
	{
		*(int*)a = (int)p;
	}

	internal unsafe static void bte(nV* a, CefApp* p)
	{
		*(int*)a = (int)p;
	}

	internal unsafe static void bvf(cc* a, q2* p)
	{
		*(int*)a = (int)p;
	}

	internal unsafe static void btl(ni* a, Qu* p)
	{
		*(int*)a = (int)p;
	}

	internal unsafe static void btr(nH* a, qR* p)
	{
		*(int*)a = (int)p;
	}

	internal unsafe static void byb(nQ* a, cc* r)
	{
		*(int*)a = *(int*)r;
	}

	// The settings structures hold plain bytes: a cleared structure needs nothing more, and there
	// is nothing to release.
	internal unsafe static void cdv(nv* s)
	{
	}

	internal unsafe static void cdt(no* s)
	{
	}

	internal unsafe static void cdr(nE* s)
	{
	}

	internal unsafe static void cdp(nh* s)
	{
	}

	internal unsafe static void cdn(nD* s)
	{
	}

	internal unsafe static void cdl(nU* s)
	{
	}

	internal unsafe static void cdu(nv* s)
	{
	}

	internal unsafe static void cds(no* s)
	{
	}

	internal unsafe static void cdq(nE* s)
	{
	}

	internal unsafe static void cdo(nh* s)
	{
	}

	internal unsafe static void cdm(nD* s)
	{
	}

	internal unsafe static void cdk(nU* s)
	{
	}

	internal unsafe static void cdj(no* source, no* target, [MarshalAs(UnmanagedType.U1)] bool copy)
	{
		*target = *source;
	}

	internal unsafe static void cdi(nE* source, nE* target, [MarshalAs(UnmanagedType.U1)] bool copy)
	{
		*target = *source;
	}
}
