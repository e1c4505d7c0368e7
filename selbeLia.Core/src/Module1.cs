/*
 * Low-level helpers that work on native structures as raw 32-bit words. They keep managed objects
 * reachable from native memory through GCHandles stored in 4-byte slots, read pointer fields at
 * fixed offsets, step over arrays of 28-byte elements, and maintain a binary tree of 40-byte nodes
 * linked by left, parent and right pointers. Each handle slot has a set order of use: an
 * allocating method writes the handle, setters and getters reuse it, and a freeing method releases
 * it and zeroes the slot. Many methods only forward to another with a cast and return their first
 * argument so calls can be chained.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading.Tasks;
using std;
using V;
using selbeLia;

internal partial class Module1
{
	/// <summary>
	/// Replaces the object behind the handle already stored in the first 4 bytes of a. No handle is
	/// allocated here, so the slot must already hold a live one; casting a zero IntPtr to GCHandle
	/// throws InvalidOperationException.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static br* bqt(br* a, List<Plugin> t)
    {
        br* result;
        IntPtr value = new IntPtr(*((int*)a));
        GCHandle gchandle = (GCHandle)(value);
        gchandle.Target = t;
        result = a;
        return result;
    }

	/// <summary>
	/// Reads the handle from the slot and casts its target. A target of another type throws
	/// InvalidCastException, while a null target comes back as null.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static List<Plugin> bqu(br* a)
    {
        List<Plugin> result;
        IntPtr value = new IntPtr(*((int*)a));
        GCHandle gchandle = (GCHandle)(value);
        result = (List<Plugin>)(gchandle.Target);
        return result;
    }

	/// <summary>
	/// Performs the same read as bqu and returns the List&lt;Plugin&gt; currently held by the
	/// slot's handle.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static List<Plugin> bqv(br* a)
    {
        List<Plugin> result;
        IntPtr value = new IntPtr(*((int*)a));
        GCHandle gchandle = (GCHandle)(value);
        result = (List<Plugin>)(gchandle.Target);
        return result;
    }

	/// <summary>
	/// Passes a and _Right to buy, with _Right going through bxn, which returns it unchanged.
	/// Returns a.
	/// </summary>
	internal unsafe static std.ay* bqy(std.ay* a, std.ay* _Right)
	{
		buy((std.bs*)a, (std.bs*)bxn(_Right));
		return a;
	}

	/// <summary>
	/// Allocates a normal, non-pinning GCHandle so t stays alive while only native memory refers to
	/// it, then stores the handle value in 4 bytes. IntPtr.ToInt32 throws OverflowException when
	/// the value does not fit in 32 bits. Each handle allocated here must be released exactly once
	/// by brd.
	/// </summary>
	internal unsafe static bt* brc(bt* a, IResourceHandler t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(int*)a = intPtr.ToInt32();
		return a;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot. A second brd call, or any getter used on the zeroed
	/// slot, makes the IntPtr-to-GCHandle cast throw InvalidOperationException.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void brd(bt* a)
	{
		IntPtr value = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)a = 0;
	}

	/// <summary>
	/// Setter for slots created by brc. It swaps the target without reallocating, so the handle
	/// value in the slot stays the same.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static bt* bre(bt* a, IResourceHandler t)
    {
        bt* result;
        IntPtr value = new IntPtr(*((int*)a));
        GCHandle gchandle = (GCHandle)(value);
        gchandle.Target = t;
        result = a;
        return result;
    }

	/// <summary>
	/// Uses the same allocate-and-store pattern as brc, for a scheme handler factory. Pair each
	/// call with brg.
	/// </summary>
	internal unsafe static bu* brf(bu* a, ISchemeHandlerFactory t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(int*)a = intPtr.ToInt32();
		return a;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void brg(bu* a)
	{
		IntPtr value = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)a = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static bu* brh(bu* a, ISchemeHandlerFactory t)
    {
        bu* result;
        IntPtr value = new IntPtr(*((int*)a));
        GCHandle gchandle = (GCHandle)(value);
        gchandle.Target = t;
        result = a;
        return result;
    }

	[SecuritySafeCritical]
	internal unsafe static ISchemeHandlerFactory bri(bu* a)
    {
        ISchemeHandlerFactory result;
        IntPtr value = new IntPtr(*((int*)a));
        GCHandle gchandle = (GCHandle)(value);
        result = (ISchemeHandlerFactory)(gchandle.Target);
        return result;
    }

	/// <summary>
	/// Reads the first word of a as a pointer. brm performs the identical read.
	/// </summary>
	internal unsafe static im* brl(iZ* a)
	{
		im* result = (im*)*(int*)a;
		return result;
	}

	internal unsafe static im* brm(iZ* a)
	{
		im* result = (im*)*(int*)a;
		return result;
	}

	/// <summary>
	/// Reads the first word as a CefValue pointer; brq does the same.
	/// </summary>
	internal unsafe static CefValue* brp(i4* a)
	{
		CefValue* result = (CefValue*)*(int*)a;
		return result;
	}

	internal unsafe static CefValue* brq(i4* a)
	{
		CefValue* result = (CefValue*)*(int*)a;
		return result;
	}

	/// <summary>
	/// Builds an iterator at the first element, taking the begin pointer from the container's first
	/// word. bvc passes the container address on to clk.
	/// </summary>
	internal unsafe static std.bv* brr(std.az* a, std.bv* b)
	{
		bvc(b, (i8*)*(int*)a, (np*)a);
		var result = b;
		return result;
	}

	/// <summary>
	/// Builds the end iterator from the word at offset 4, which points one past the last element.
	/// </summary>
	internal unsafe static std.bv* brs(std.az* a, std.bv* b)
	{
		bvc(b, (i8*)*(int*)((byte*)a + 4), (np*)a);
		var result = b;
		return result;
	}

	/// <summary>
	/// Counts elements as the byte distance between the end and begin words divided by the 28-byte
	/// element size. For example, begin 1000 and end 1084 give 84 / 28 = 3.
	/// </summary>
	internal unsafe static uint brt(std.az* a)
	{
		uint result = (uint)((*(int*)((byte*)a + 4) - *(int*)a) / 28);
		return result;
	}

	/// <summary>
	/// Returns the element pointer the iterator currently holds.
	/// </summary>
	internal unsafe static i8* bru(std.bv* a)
    {
        i8* result = (i8*)*(int*)a;
        return result;
    }

	/// <summary>
	/// Moves forward one 28-byte element in place, so an iterator at 1000 moves to 1028. Nothing
	/// here compares against the end word, so the caller must stop at the end iterator.
	/// </summary>
	internal unsafe static std.bv* brv(std.bv* a)
	{
		*(int*)a = *(int*)a + 28;
		var result = a;
		return result;
	}

	/// <summary>
	/// Iterator inequality, the negation of bvd.
	/// </summary>
	internal unsafe static bool brw(std.bv* a, std.bv* _Right)
    {
        bool result = !bvd(a, _Right);
        return result;
    }

	/// <summary>
	/// Uses the same allocate, set, get and free cycle as brc for plugin handlers: brx allocates,
	/// bry frees, brz sets, bsa and bsb read.
	/// </summary>
	internal unsafe static bw* brx(bw* a, IPluginHandler t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(int*)a = intPtr.ToInt32();
		return a;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void bry(bw* a)
	{
		IntPtr value = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)a = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static bw* brz(bw* a, IPluginHandler t)
    {
        bw* result;
        IntPtr value = new IntPtr(*((int*)a));
        GCHandle gchandle = (GCHandle)(value);
        gchandle.Target = t;
        result = a;
        return result;
    }

	[SecuritySafeCritical]
	internal unsafe static IPluginHandler bsa(bw* a)
    {
        IPluginHandler result;
        IntPtr value = new IntPtr(*((int*)a));
        GCHandle gchandle = (GCHandle)(value);
        result = (IPluginHandler)(gchandle.Target);
        return result;
    }

	[SecuritySafeCritical]
	internal unsafe static IPluginHandler bsb(bw* a)
    {
        IPluginHandler result;
        IntPtr value = new IntPtr(*((int*)a));
        GCHandle gchandle = (GCHandle)(value);
        result = (IPluginHandler)(gchandle.Target);
        return result;
    }

	/// <summary>
	/// Allocates a handle with a null target so the slot is valid before any callback exists. bse
	/// later sets the target and bsd frees the handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static bx* bsc(bx* a)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)a = intPtr.ToInt32();
		return a;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void bsd(bx* a)
	{
		IntPtr value = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)a = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static bx* bse(bx* a, ICompletionCallback t)
    {
        bx* result;
        IntPtr value = new IntPtr(*((int*)a));
        GCHandle gchandle = (GCHandle)(value);
        gchandle.Target = t;
        result = a;
        return result;
    }

	[SecuritySafeCritical]
	internal unsafe static ICompletionCallback bsf(bx* a)
    {
        ICompletionCallback result;
        IntPtr value = new IntPtr(*((int*)a));
        GCHandle gchandle = (GCHandle)(value);
        result = (ICompletionCallback)(gchandle.Target);
        return result;
    }

	/// <summary>
	/// Uses the same null-target allocation as bsc, for resolve callbacks filled in by bsi.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static bz* bsg(bz* a)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)a = intPtr.ToInt32();
		return a;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void bsh(bz* a)
	{
		IntPtr value = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)a = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static bz* bsi(bz* a, IResolveCallback t)
    {
        bz* result;
        IntPtr value = new IntPtr(*((int*)a));
        GCHandle gchandle = (GCHandle)(value);
        gchandle.Target = t;
        result = a;
        return result;
    }

	[SecuritySafeCritical]
	internal unsafe static IResolveCallback bsj(bz* a)
    {
        IResolveCallback result;
        IntPtr value = new IntPtr(*((int*)a));
        GCHandle gchandle = (GCHandle)(value);
        result = (IResolveCallback)(gchandle.Target);
        return result;
    }

	/// <summary>
	/// Initialises a by passing it, reinterpreted as iC, to bsk together with p. Returns a for
	/// chaining.
	/// </summary>
	internal unsafe static Vd* bmx(Vd* a, V7* p)
	{
		bsk((iC*)a, p);
		return a;
	}

	internal unsafe static V7* bsm(iC* a)
	{
		V7* result = (V7*)*(int*)a;
		return result;
	}

	internal unsafe static V7* bsn(iC* a)
	{
		V7* result = (V7*)*(int*)a;
		return result;
	}

	/// <summary>
	/// Uses the same forwarding pattern as bmx for another pair of types; bmr, bmy and bmv follow
	/// it too.
	/// </summary>
	internal unsafe static Qi* bmw(Qi* a, q0* p)
	{
		bso((iY*)a, p);
		return a;
	}

	internal unsafe static Qn* bmr(Qn* a, QG* p)
	{
		bsq((iM*)a, p);
		return a;
	}

	internal unsafe static QH* bmy(QH* a, qd* p)
	{
		bss((i0*)a, p);
		return a;
	}

	internal unsafe static QF* bmv(QF* a, QQ* p)
	{
		bsu((iz*)a, p);
		return a;
	}

	/// <summary>
	/// Creates a null-target handle for a TaskCompletionSource. bsy sets the target before bsz or
	/// bta read it.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static ca* bsw(ca* a)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)a = intPtr.ToInt32();
		return a;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void bsx(ca* a)
	{
		IntPtr value = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)a = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ca* bsy(ca* a, TaskCompletionSource<Geoposition> t)
    {
        ca* result;
        IntPtr value = new IntPtr(*((int*)a));
        GCHandle gchandle = (GCHandle)(value);
        gchandle.Target = t;
        result = a;
        return result;
    }

	[SecuritySafeCritical]
	internal unsafe static TaskCompletionSource<Geoposition> bsz(ca* a)
    {
        TaskCompletionSource<Geoposition> result;
        IntPtr value = new IntPtr(*((int*)a));
        GCHandle gchandle = (GCHandle)(value);
        result = (TaskCompletionSource<Geoposition>)(gchandle.Target);
        return result;
    }

	[SecuritySafeCritical]
	internal unsafe static TaskCompletionSource<Geoposition> bta(ca* a)
    {
        TaskCompletionSource<Geoposition> result;
        IntPtr value = new IntPtr(*((int*)a));
        GCHandle gchandle = (GCHandle)(value);
        result = (TaskCompletionSource<Geoposition>)(gchandle.Target);
        return result;
    }

	/// <summary>
	/// Forwards a and p to bve through a cast, and returns a.
	/// </summary>
	internal unsafe static be* btb(be* a, qy* p)
	{
		bve((cb*)a, p);
		return a;
	}

	internal unsafe static qy* btd(cb* a)
	{
		qy* result = (qy*)*(int*)a;
		return result;
	}

	internal unsafe static Qf* bns(Qf* a, CefApp* p)
	{
		bte((nV*)a, p);
		return a;
	}

	internal unsafe static bf* btg(bf* a, q2* p)
	{
		bvf((cc*)a, p);
		return a;
	}

	internal unsafe static q2* bti(cc* a)
	{
		q2* result = (q2*)*(int*)a;
		return result;
	}

	internal unsafe static Qo* bnu(Qo* a, Qu* p)
	{
		btl((ni*)a, p);
		return a;
	}

	internal unsafe static QS* bnx(QS* a, qR* p)
	{
		btr((nH*)a, p);
		return a;
	}

	/// <summary>
	/// Delegates through bug to bvb, which passes the stored head word to bvv.
	/// </summary>
	internal unsafe static void bub(cd* a)
	{
		bug((ce*)a);
	}

	internal unsafe static void bug(ce* a)
	{
		bvb((ch*)a);
	}

	/// <summary>
	/// Each of these readers returns the first word of its argument as a typed pointer.
	/// </summary>
	internal unsafe static VO* bui(Qh* a)
	{
		VO* result = (VO*)*(int*)a;
		return result;
	}

	internal unsafe static Vb* buj(QD* a)
	{
		Vb* result = (Vb*)*(int*)a;
		return result;
	}

	internal unsafe static VP* buk(QI* a)
	{
		VP* result = (VP*)*(int*)a;
		return result;
	}

	internal unsafe static VX* bum(Ql* a)
	{
		VX* result = (VX*)*(int*)a;
		return result;
	}

	internal unsafe static Vh* buo(nj* a)
	{
		Vh* result = (Vh*)*(int*)a;
		return result;
	}

	/// <summary>
	/// Clears the embedded part that starts at offset 4. memset zeroes the 192 bytes at offsets 4
	/// to 195 and the next write zeroes the word at 196, so bytes 4 to 199 end up zero. Then cdv
	/// receives the embedded address. When a is null, that address is computed as null instead of
	/// 4.
	/// </summary>
	internal unsafe static void but(VW* a)
	{
		void* fields;
		if (a != null)
		{
			fields = (byte*)a + 4;
		}
		else
		{
			fields = null;
		}
		memset(fields, 0, 192u);
		*(int*)((nint)a + 196) = 0;
		void* ptr;
		if (a != null)
		{
			ptr = (byte*)a + 4;
		}
		else
		{
			ptr = null;
		}
		cdv((nv*)ptr);
	}

	internal unsafe static void buu(nv* s)
	{
		cdu(s);
	}

	/// <summary>
	/// Copies from another Vs. It takes the embedded part of s at offset 4, which is null for a
	/// null s, and passes it to the no* overload.
	/// </summary>
	internal unsafe static Vs* buv(Vs* a, Vs* s)
	{
		void* inner;
		if (s != null)
		{
			inner = (byte*)s + 4;
		}
		else
		{
			inner = null;
		}
		Vs* result = buv(a, (no*)inner);
		return result;
	}

	/// <summary>
	/// Uses the same clearing scheme as but: 40 bytes plus the word at 44 zero offsets 4 to 47, and
	/// then cdt receives the embedded part.
	/// </summary>
	internal unsafe static void buw(Vs* a)
	{
		void* fields;
		if (a != null)
		{
			fields = (byte*)a + 4;
		}
		else
		{
			fields = null;
		}
		memset(fields, 0, 40u);
		*(int*)((nint)a + 44) = 0;
		void* ptr;
		if (a != null)
		{
			ptr = (byte*)a + 4;
		}
		else
		{
			ptr = null;
		}
		cdt((no*)ptr);
	}

	internal unsafe static void bux(no* s)
	{
		cds(s);
	}

	/// <summary>
	/// Forwards to bvu, which does not use _Parg and only builds the header through bwd.
	/// </summary>
	internal unsafe static bs* buy(bs* a, nS* _Parg, cg* _Al)
    {
        bvu((cd*)a, _Parg, _Al);
        return a;
    }

	internal unsafe static cg* bva(cg* a)
    {
        return a;
    }

	internal unsafe static void bvb(ch* a)
    {
        bvv(a, *((int*)a));
    }

	/// <summary>
	/// Stores the element pointer as the iterator's first word, then records the owning container
	/// through clk.
	/// </summary>
	internal unsafe static bv* bvc(bv* a, i8* _Parg, np* _Pvector)
	{
		*(int*)a = (int)_Parg;
		clk((KE*)a, _Pvector);
		return a;
	}

	/// <summary>
	/// Two iterators are equal when their first words, the element pointers, match. bvx has an
	/// empty body, so nothing else is compared.
	/// </summary>
	internal unsafe static bool bvd(bv* a, bv* _Right)
    {
        bvx(a, _Right);
        bool result = *((int*)a) == *((int*)_Right);
        return result;
    }

	internal unsafe static VU* bvg(VU* a, VU* s)
	{
		void* inner;
		if (s != null)
		{
			inner = (byte*)s + 4;
		}
		else
		{
			inner = null;
		}
		VU* result = bvg(a, (nE*)inner);
		return result;
	}

	/// <summary>
	/// Clears 12 bytes plus the word at 16, zeroing offsets 4 to 19, before passing the embedded
	/// part to cdr.
	/// </summary>
	internal unsafe static void bvh(VU* a)
	{
		void* fields;
		if (a != null)
		{
			fields = (byte*)a + 4;
		}
		else
		{
			fields = null;
		}
		memset(fields, 0, 12u);
		*(int*)((nint)a + 16) = 0;
		void* ptr;
		if (a != null)
		{
			ptr = (byte*)a + 4;
		}
		else
		{
			ptr = null;
		}
		cdr((nE*)ptr);
	}

	internal unsafe static void bvi(nE* s)
	{
		cdq(s);
	}

	/// <summary>
	/// Here the embedded part starts at offset 8 instead: 88 bytes from 8 plus the word at 96 zero
	/// bytes 8 to 99.
	/// </summary>
	internal unsafe static void bvj(nn* a)
	{
		void* fields;
		if (a != null)
		{
			fields = (byte*)a + 8;
		}
		else
		{
			fields = null;
		}
		memset(fields, 0, 88u);
		*(int*)((nint)a + 96) = 0;
		void* ptr;
		if (a != null)
		{
			ptr = (byte*)a + 8;
		}
		else
		{
			ptr = null;
		}
		cdp((nh*)ptr);
	}

	internal unsafe static void bvk(nh* s)
	{
		cdo(s);
	}

	/// <summary>
	/// Clears 200 bytes plus the word at 204, zeroing offsets 4 to 207, and then calls cdn.
	/// </summary>
	internal unsafe static void bvl(nF* a)
	{
		void* fields;
		if (a != null)
		{
			fields = (byte*)a + 4;
		}
		else
		{
			fields = null;
		}
		memset(fields, 0, 200u);
		*(int*)((nint)a + 204) = 0;
		void* ptr;
		if (a != null)
		{
			ptr = (byte*)a + 4;
		}
		else
		{
			ptr = null;
		}
		cdn((nD*)ptr);
	}

	internal unsafe static void bvm(nD* s)
	{
		cdm(s);
	}

	/// <summary>
	/// Clears 28 bytes plus the word at 32, zeroing offsets 4 to 35, and then calls cdl.
	/// </summary>
	internal unsafe static void bvn(nr* a)
	{
		void* fields;
		if (a != null)
		{
			fields = (byte*)a + 4;
		}
		else
		{
			fields = null;
		}
		memset(fields, 0, 28u);
		*(int*)((nint)a + 32) = 0;
		void* ptr;
		if (a != null)
		{
			ptr = (byte*)a + 4;
		}
		else
		{
			ptr = null;
		}
		cdl((nU*)ptr);
	}

	internal unsafe static void bvo(nU* s)
	{
		cdk(s);
	}

	/// <summary>
	/// Always passes true as the copy flag to bvy.
	/// </summary>
	internal unsafe static Vs* buv(Vs* a, no* s)
	{
		bvy(a, s, true);
		var result = a;
		return result;
	}

	/// <summary>
	/// Makes the begin iterator from the head's left link, which holds the leftmost and therefore
	/// smallest node.
	/// </summary>
	internal unsafe static ci* bvq(std.bs* a, ci* b)
	{
		bwj(b, *bwa(a), (cl*)a);
		var result = b;
		return result;
	}

	/// <summary>
	/// Makes the end iterator from the head node itself.
	/// </summary>
	internal unsafe static ci* bvr(std.bs* a, ci* b)
	{
		bwj(b, *(cj**)a, (cl*)a);
		var result = b;
		return result;
	}

	/// <summary>
	/// bwb returns b unchanged, so this method yields b.
	/// </summary>
	internal unsafe static nS* bvs(std.bs* a, nS* b)
	{
		bwb((cd*)a, b);
		var result = b;
		return result;
	}

	internal unsafe static cd* bvu(cd* a, nS* _Parg, cg* _Al)
    {
        bwd((ce*)a, _Al);
        return a;
    }

	internal unsafe static ck* bvw(ch* a, ck* b)
    {
        bwe(b);
        return b;
    }

	internal unsafe static void bvx(bv* a, bv* A_0)
    {
    }

	internal unsafe static VU* bvg(VU* a, nE* s)
	{
		bwn(a, s, true);
		var result = a;
		return result;
	}

	/// <summary>
	/// Passes source, the destination's embedded part at a+4, and the copy flag to cdj, in that
	/// order.
	/// </summary>
	internal unsafe static void bvy(Vs* a, no* source, [MarshalAs(UnmanagedType.U1)] bool copy)
	{
		void* ptr;
		if (a != null)
		{
			ptr = (byte*)a + 4;
		}
		else
		{
			ptr = null;
		}
		cdj(source, (no*)ptr, copy);
	}

	/// <summary>
	/// Resets the tree to its empty state. bwo receives the current root first. Then the head's
	/// root, leftmost and rightmost links are all pointed back at the head, and the size word at
	/// offset 4 becomes 0. If the root link were reset first, bwo would receive the head instead of
	/// the old root.
	/// </summary>
	internal unsafe static void bvz(bs* a)
	{
		bwo(a, *(int*)bwr(a));
		*(int*)bwr(a) = *(int*)a;
		*(int*)bwa(a) = *(int*)a;
		*(int*)bwq(a) = *(int*)a;
		*(int*)((nint)a + 4) = 0;
	}

	/// <summary>
	/// Returns the address of the head's left link, which holds the leftmost node.
	/// </summary>
	internal unsafe static cj** bwa(bs* a)
    {
        cj** result = bwg(*(cj**)a);
        return result;
    }

	internal unsafe static nS* bwb(cd* a, nS* b)
    {
        nS* result = b;
        return result;
    }

	internal unsafe static void bwc(cd* a, nS* A_0)
    {
    }

	internal unsafe static ce* bwd(ce* a, cg* _Al)
    {
        bwt((ch*)a, _Al);
        return a;
    }

	internal unsafe static ck* bwe(ck* a)
    {
        bwu((cm*)a);
        return a;
    }

	internal unsafe static void bwf(ck* a, cj* _Ptr, uint _Count)
    {
        bwv((cm*)a, _Ptr, _Count);
    }

	/// <summary>
	/// Node layout: left link at offset 0, parent at 4, right at 8, a byte at 12, a flag byte at 13
	/// that is nonzero on the sentinel head, and the stored value from offset 16. Each node takes
	/// 40 bytes.
	/// </summary>
	internal unsafe static cj** bwg(cj* _Pnode)
	{
		cj** result = (cj**)_Pnode;
		return result;
	}

	internal unsafe static cj** bwh(cj* _Pnode)
	{
		cj** result = (cj**)((byte*)_Pnode + 4);
		return result;
	}

	internal unsafe static cj** bwi(cj* _Pnode)
	{
		cj** result = (cj**)((byte*)_Pnode + 8);
		return result;
	}

	internal unsafe static ci* bwj(ci* a, cj* _Pnode, cl* _Plist)
    {
        bxb((ba*)a, _Pnode, _Plist);
        return a;
    }

	/// <summary>
	/// Tree iterators are equal when they point at the same node.
	/// </summary>
	internal unsafe static bool bwl(ba* a, ba* _Right)
    {
        bool result = *((int*)a) == *((int*)_Right);
        return result;
    }

	internal unsafe static bool bwm(ba* a, ba* _Right)
    {
        bool result = !bwl(a, _Right);
        return result;
    }

	internal unsafe static void bwn(VU* a, nE* source, [MarshalAs(UnmanagedType.U1)] bool copy)
	{
		void* ptr;
		if (a != null)
		{
			ptr = (byte*)a + 4;
		}
		else
		{
			ptr = null;
		}
		cdi(source, (nE*)ptr, copy);
	}

	/// <summary>
	/// Performs a left rotation around _Wherenode, whose right child ptr must be a real node. ptr's
	/// left subtree becomes _Wherenode's right subtree, with its parent link updated only if it is
	/// a real node. ptr takes over _Wherenode's parent. The parent's matching child link, or the
	/// tree's root link, is redirected to ptr. Finally _Wherenode becomes ptr's left child.
	/// In-order sequence is preserved.
	/// </summary>
	internal unsafe static void bwp(bs* a, cj* _Wherenode)
	{
		cj* ptr = *bwi(_Wherenode);
		*(int*)bwi(_Wherenode) = *(int*)bwg(ptr);
		if (*bwx(*bwg(ptr)) == 0)
		{
			*bwh(*bwg(ptr)) = _Wherenode;
		}
		*(int*)bwh(ptr) = *(int*)bwh(_Wherenode);
		if (_Wherenode == *bwr(a))
		{
			*bwr(a) = ptr;
		}
		else if (_Wherenode == *bwg(*bwh(_Wherenode)))
		{
			*bwg(*bwh(_Wherenode)) = ptr;
		}
		else
		{
			*bwi(*bwh(_Wherenode)) = ptr;
		}
		*bwg(ptr) = _Wherenode;
		*bwh(_Wherenode) = ptr;
	}

	/// <summary>
	/// Returns the address of the head's right link, which holds the rightmost node.
	/// </summary>
	internal unsafe static cj** bwq(bs* a)
    {
        cj** result = bwi(*(cj**)a);
        return result;
    }

	/// <summary>
	/// Returns the address of the head's parent link, which holds the root.
	/// </summary>
	internal unsafe static cj** bwr(bs* a)
    {
        cj** result = bwh(*(cj**)a);
        return result;
    }

	/// <summary>
	/// Performs the mirror of bwp, a right rotation: the left child ptr moves up, and _Wherenode
	/// becomes its right child.
	/// </summary>
	internal unsafe static void bws(bs* a, cj* _Wherenode)
	{
		cj* ptr = *bwg(_Wherenode);
		*(int*)bwg(_Wherenode) = *(int*)bwi(ptr);
		if (*bwx(*bwi(ptr)) == 0)
		{
			*bwh(*bwi(ptr)) = _Wherenode;
		}
		*(int*)bwh(ptr) = *(int*)bwh(_Wherenode);
		if (_Wherenode == *bwr(a))
		{
			*bwr(a) = ptr;
		}
		else if (_Wherenode == *bwi(*bwh(_Wherenode)))
		{
			*bwi(*bwh(_Wherenode)) = ptr;
		}
		else
		{
			*bwg(*bwh(_Wherenode)) = ptr;
		}
		*bwi(ptr) = _Wherenode;
		*bwh(_Wherenode) = ptr;
	}

	/// <summary>
	/// bxe zeroes both header words, then the head pointer from bxd is stored. This leaves the size
	/// word at offset 4 at 0.
	/// </summary>
	internal unsafe static ch* bwt(ch* a, cg* A_0)
	{
		bxe((cl*)a);
		*(int*)a = bxd(a);
		return a;
	}

	internal unsafe static cm* bwu(cm* a)
    {
        return a;
    }

	/// <summary>
	/// Ignores _Count and releases the whole block with delete.
	/// </summary>
	internal unsafe static void bwv(cm* a, cj* _Ptr, uint _Count)
	{
		delete(_Ptr);
	}

	internal unsafe static sbyte* bww(cj* _Pnode)
	{
		sbyte* result = (sbyte*)((byte*)_Pnode + 12);
		return result;
	}

	/// <summary>
	/// A nonzero value marks the sentinel, and the traversal loops stop on it.
	/// </summary>
	internal unsafe static sbyte* bwx(cj* _Pnode)
	{
		sbyte* result = (sbyte*)((byte*)_Pnode + 13);
		return result;
	}

	internal unsafe static cn* bwy(cj* _Pnode)
	{
		cn* result = (cn*)((byte*)_Pnode + 16);
		return result;
	}

	/// <summary>
	/// Follows right links until the next one is the sentinel, giving the largest node of the
	/// subtree. _Pnode must itself be a real node.
	/// </summary>
	internal unsafe static cj* bwz(cj* _Pnode)
	{
		for (; *bwx(*bwi(_Pnode)) == 0; )
		{
			_Pnode = *bwi(_Pnode);
		}
		var result = _Pnode;
		return result;
	}

	/// <summary>
	/// Follows left links in the same way and returns the smallest node of the subtree.
	/// </summary>
	internal unsafe static cj* bxa(cj* _Pnode)
	{
		for (; *bwx(*bwg(_Pnode)) == 0; )
		{
			_Pnode = *bwg(_Pnode);
		}
		var result = _Pnode;
		return result;
	}

	internal unsafe static ba* bxb(ba* a, cj* _Pnode, cl* _Plist)
    {
        bxf((co*)a, _Pnode, _Plist);
        return a;
    }

	/// <summary>
	/// Pre-increment: moves to the successor through bxg and returns the same iterator.
	/// </summary>
	internal unsafe static ba* bwk(ba* a)
    {
        bxg((co*)a);
        return a;
    }

	internal unsafe static cj* bxc(co* a)
    {
        cj* result = *(cj**)a;
        return result;
    }

	internal unsafe static cl* bxe(cl* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		return a;
	}

	/// <summary>
	/// Tree iterator counterpart of bvc: stores the node pointer, then records the owning list
	/// through clk.
	/// </summary>
	internal unsafe static co* bxf(co* a, cj* _Pnode, cl* _Plist)
	{
		*(int*)a = (int)_Pnode;
		clk((KE*)a, _Plist);
		return a;
	}

	/// <summary>
	/// Moves to the in-order successor. On the sentinel the iterator stays put. If a real right
	/// child exists, the successor is that subtree's leftmost node. Otherwise it climbs while it is
	/// its parent's right child, and the first parent reached from a left child is the result. For
	/// example, in a tree with root 10 and children 5 and 20, moving from 5 gives 10. Moving from
	/// 20 climbs to the head, which is the end position.
	/// </summary>
	internal unsafe static co* bxg(co* a)
	{
		cj* ptr;
		if (*bwx(*(cj**)a) != 0)
		{
		}
		else if (*bwx(*bwi(*(cj**)a)) == 0)
		{
			*(cj**)a = bxa(*bwi(*(cj**)a));
		}
		else
		{
			for (;;)
			{
				ptr = *bwh(*(cj**)a);
				if (*bwx(ptr) != 0 || *(cj**)a != *bwi(ptr))
				{
					break;
				}
				*(cj**)a = ptr;
			}
			*(cj**)a = ptr;
		}
		var result = a;
		return result;
	}

	/// <summary>
	/// Allocates through bxy with a null hint.
	/// </summary>
	internal unsafe static cj* bxh(ck* a, uint _Count)
    {
        cj* result = bxi((cm*)a, _Count);
        return result;
    }

	internal unsafe static cj* bxi(cm* a, uint _Count)
    {
        cj* result = bxy(_Count, null);
        return result;
    }

	internal unsafe static Qv* bxm(Qv* a, cc* r)
	{
		byb((nQ*)a, r);
		return a;
	}

	internal unsafe static ay* bxn(ay* _Arg)
    {
        ay* result = _Arg;
        return result;
    }

	internal unsafe static cg* bxo(cg* a, cm* A_0)
    {
        return a;
    }

	internal unsafe static bs* bxp(bs* _Arg)
    {
        bs* result = _Arg;
        return result;
    }

	internal unsafe static void bxq(cj** _Left, cj** _Right)
	{
		byc(_Left, _Right);
	}

	internal unsafe static cj** bxs(cj** _Val)
    {
        cj** result = _Val;
        return result;
    }

	internal unsafe static void bxt(ck* a, cj** _Ptr)
	{
		bye((cm*)a, _Ptr);
	}

	internal unsafe static cn* bxv(cn* _Val)
    {
        cn* result = _Val;
        return result;
    }

	internal unsafe static void bxw(ck* a, cn* _Ptr)
	{
		byg((cm*)a, _Ptr);
	}

	internal unsafe static void bxx(ck* a, cj** _Ptr, cj** b)
	{
		byi((cm*)a, _Ptr, byh(b));
	}

	/// <summary>
	/// Allocates _Count nodes of 40 bytes each. 107374182 is the largest count whose byte size fits
	/// in 32 bits: 107374182 * 40 = 4294967280, and one more node would exceed 4294967295. A larger
	/// count, or a null from new, leads to a dui call. A zero count returns null without allocating
	/// or calling dui.
	/// </summary>
	internal unsafe static cj* bxy(uint _Count, cj* _Hint)
	{
		void* ptr = null;
		if (_Count != 0u)
		{
			if (107374182u >= _Count)
			{
				ptr = @new(_Count * 40u);
			}
			if (ptr == null)
			{
				dui();
			}
		}
		var result = (cj*)ptr;
		return result;
	}

	internal unsafe static bc* bxz(bc* _Arg)
    {
        bc* result = _Arg;
        return result;
    }

	/// <summary>
	/// byk creates a node holding _Val. byl then receives false, the node's value address at offset
	/// 16, and the node itself, and writes its result into b.
	/// </summary>
	internal unsafe static cr* bya(bs* a, cr* b, bc* _Val)
	{
		cj* ptr = byk((ce*)a, bxz(_Val));
		byl(a, b, false, bwy(ptr), ptr);
		var result = b;
		return result;
	}

	internal unsafe static uint* byd(uint* _Arg)
    {
        uint* result = _Arg;
        return result;
    }
}
