/*
 * Calls Module1's helpers directly on stack memory through raw pointers. It covers handle slots
 * holding managed objects, a walk over a vector of 28-byte elements, an ordered tree checked
 * against the red-black rules, the clearing and copying of settings structures, and holders that
 * store pointers. Addresses and GCHandles are kept in 32-bit ints, so these tests need a 32-bit
 * process. Each test checks only what the helpers store and give back.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using selbeLia;
using std;
using V;
using Xunit;

public unsafe class Module1Tests
{
	/// <summary>
	/// One class implements all five handler interfaces, so the same two instances can go into
	/// every kind of slot below.
	/// </summary>
	private class Handler : IResourceHandler, ISchemeHandlerFactory, IPluginHandler, ICompletionCallback, IResolveCallback
	{
	}

	[Fact]
	public void HandlerSlotsAllocRetargetReadAndFree()
	{
		// One int serves every slot kind in turn. Each free is checked to leave it 0 before the
		// next kind reuses it.
		int slot;
		var first = new Handler();
		var second = new Handler();
		// The raw slot value is turned back into a GCHandle here, which shows the slot holds the
		// handle itself.
		Module1.brc((bt*)&slot, first);
		Assert.Same(first, GCHandle.FromIntPtr((IntPtr)slot).Target);
		Module1.bre((bt*)&slot, second);
		Assert.Same(second, GCHandle.FromIntPtr((IntPtr)slot).Target);
		Module1.brd((bt*)&slot);
		Assert.Equal(0, slot);
		Module1.brf((bu*)&slot, first);
		Module1.brh((bu*)&slot, second);
		Assert.Same(second, Module1.bri((bu*)&slot));
		Module1.brg((bu*)&slot);
		Assert.Equal(0, slot);
		Module1.brx((bw*)&slot, first);
		Assert.Same(first, Module1.bsa((bw*)&slot));
		Module1.brz((bw*)&slot, second);
		Assert.Same(second, Module1.bsb((bw*)&slot));
		Module1.bry((bw*)&slot);
		Assert.Equal(0, slot);
		// bsc leaves a slot that reads back null until bse stores something.
		Module1.bsc((bx*)&slot);
		Assert.Null(Module1.bsf((bx*)&slot));
		Module1.bse((bx*)&slot, second);
		Assert.Same(second, Module1.bsf((bx*)&slot));
		Module1.bsd((bx*)&slot);
		Assert.Equal(0, slot);
		Module1.bsg((bz*)&slot);
		Module1.bsi((bz*)&slot, second);
		Assert.Same(second, Module1.bsj((bz*)&slot));
		Module1.bsh((bz*)&slot);
		Assert.Equal(0, slot);
		var source = new TaskCompletionSource<Geoposition>();
		Module1.bsw((ca*)&slot);
		Module1.bsy((ca*)&slot, source);
		Assert.Same(source, Module1.bsz((ca*)&slot));
		Assert.Same(source, Module1.bta((ca*)&slot));
		Module1.bsx((ca*)&slot);
		Assert.Equal(0, slot);
		var plugins = new List<Plugin>();
		// For this slot kind no allocating helper is called: the test makes a handle to null
		// itself and frees it at the end.
		slot = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
		Module1.bqt((br*)&slot, plugins);
		Assert.Same(plugins, Module1.bqu((br*)&slot));
		Assert.Same(plugins, Module1.bqv((br*)&slot));
		GCHandle.FromIntPtr((IntPtr)slot).Free();
	}

	[Fact]
	public void VectorWalkStepsOver28ByteElements()
	{
		// The vector's words are begin, end and a third word set to 0. brt gives (84 − 0) / 28 = 3
		// elements.
		byte* elements = stackalloc byte[3 * 28];
		int* vector = stackalloc int[3] { (int)elements, (int)(elements + 3 * 28), 0 };
		Assert.Equal(3u, Module1.brt((az*)vector));
		int it, end;
		Module1.brs((az*)vector, (bv*)&end);
		var seen = new List<int>();
		// brr gives begin, brw is the loop test against end, brv steps and bru gives the element
		// address. The offsets must come out as 0, 28 and 56.
		for (Module1.brr((az*)vector, (bv*)&it); Module1.brw((bv*)&it, (bv*)&end); Module1.brv((bv*)&it))
		{
			seen.Add((int)((byte*)Module1.bru((bv*)&it) - elements));
		}
		Assert.Equal(new[] { 0, 28, 56 }, seen);
	}

	/// <summary>
	/// Walks from bvq to bvr and reads the int at the start of each node's value, which is its key.
	/// </summary>
	private static List<int> Keys(bs* tree)
	{
		var keys = new List<int>();
		int it, end;
		Module1.bvr(tree, (ci*)&end);
		for (Module1.bvq(tree, (ci*)&it); Module1.bwm((ba*)&it, (ba*)&end); Module1.bwk((ba*)&it))
		{
			keys.Add(*(int*)Module1.bwy((cj*)it));
		}
		return keys;
	}

	/// <summary>Checks the red-black rules below node and gives its black height.</summary>
	private static int BlackHeight(cj* node)
	{
		// A node with a nonzero bwx byte is the nil head, counted as one black leaf.
		if (*Module1.bwx(node) != 0)
		{
			return 1;
		}
		// Colour byte 0 is red, and a red node may not have a red child. A black node with two nil
		// children gives 1 + 1 = 2.
		bool red = *Module1.bww(node) == 0;
		Assert.False(red && (*Module1.bww(*Module1.bwg(node)) == 0 || *Module1.bww(*Module1.bwi(node)) == 0));
		int left = BlackHeight(*Module1.bwg(node));
		Assert.Equal(left, BlackHeight(*Module1.bwi(node)));
		return left + (red ? 0 : 1);
	}

	[Fact]
	public void TreeMapInsertsWalksCopiesClearsAndDestroys()
	{
		// tree and copy are each a head pointer and a count (tree[1]). value is 24 bytes with the
		// key in its first int and key*2 in its sixth. result gets a node pointer and an inserted
		// flag.
		int* tree = stackalloc int[2];
		int* copy = stackalloc int[2];
		int* value = stackalloc int[6];
		int* result = stackalloc int[2];
		Module1.buy((bs*)tree, null, null);
		foreach (int key in new[] { 50, 10, 90, 30, 70, 20, 80, 60, 40, 10 })
		{
			value[0] = key;
			value[5] = key * 2;
			Module1.bya((bs*)tree, (cr*)result, (bc*)value);
			Assert.Equal(key, *(int*)Module1.bwy((cj*)result[0]));
			// 10 comes twice. The first time the count is 1, so 1 is expected; the second time the
			// count is already 9, so the duplicate must report 0.
			Assert.Equal(key == 10 && tree[1] == 9 ? 0 : 1, (byte)result[1]);
		}
		Assert.Equal(9, tree[1]);
		Assert.Equal(new[] { 10, 20, 30, 40, 50, 60, 70, 80, 90 }, Keys((bs*)tree));
		cj* root = *Module1.bwr((bs*)tree);
		Assert.Equal(1, *Module1.bww(root));
		BlackHeight(root);
		Assert.Equal(10, *(int*)Module1.bwy(*Module1.bwa((bs*)tree)));
		Assert.Equal(90, *(int*)Module1.bwy(*Module1.bwq((bs*)tree)));
		Module1.bqy((ay*)copy, (ay*)tree);
		Assert.Equal(9, copy[1]);
		Assert.Equal(Keys((bs*)tree), Keys((bs*)copy));
		// 180 is 90*2, read 36 bytes into the last node, which is the value's sixth int (20 bytes
		// in) at a value offset of 16.
		Assert.Equal(180, *(int*)((byte*)*Module1.bwq((bs*)copy) + 36));
		// Clearing tree leaves copy's nine keys, so the copy owns separate nodes.
		Module1.bvz((bs*)tree);
		Assert.Equal(0, tree[1]);
		Assert.Empty(Keys((bs*)tree));
		Assert.Equal(9, Keys((bs*)copy).Count);
		Module1.bub((cd*)tree);
		Module1.bvz((bs*)copy);
		Module1.bub((cd*)copy);
	}

	[Fact]
	public void SettingsStructuresClearKeepingTheHeaderAndCopy()
	{
		// 208 bytes is the largest structure tested, nF.
		byte* block = stackalloc byte[208];
		// Fills with 0xAB, clears, then expects zeros only between kept and size. For VW, bytes
		// 0–3 and 200–207 stay 0xAB and 4–199 become 0.
		void Clear(int size, int kept, Action clear)
		{
			for (int i = 0; i < 208; i++)
			{
				block[i] = 0xAB;
			}
			clear();
			for (int i = 0; i < 208; i++)
			{
				Assert.Equal(i < kept || i >= size ? 0xAB : 0, block[i]);
			}
		}
		Clear(200, 4, () => Module1.but((VW*)block));
		Clear(48, 4, () => Module1.buw((Vs*)block));
		Clear(20, 4, () => Module1.bvh((VU*)block));
		Clear(100, 8, () => Module1.bvj((nn*)block));
		Clear(208, 4, () => Module1.bvl((nF*)block));
		Clear(36, 4, () => Module1.bvn((nr*)block));
		byte* target = stackalloc byte[48];
		for (int i = 0; i < 48; i++)
		{
			block[i] = (byte)i;
			target[i] = 0xAB;
		}
		// buv copies bytes 4 to 43 of 48, so target[4] is 4, target[43] is 43, and both 4-byte
		// ends stay 0xAB.
		Module1.buv((Vs*)target, (Vs*)block);
		for (int i = 0; i < 48; i++)
		{
			Assert.Equal(i >= 4 && i < 44 ? i : 0xAB, target[i]);
		}
		// Source and target are 2 bytes apart, so target[36] gets block[34] = 34. target[35] lies
		// in the kept header and keeps 35 from buv.
		Module1.bvg((VU*)(target + 32), (VU*)(block + 30));
		Assert.Equal(35, target[35]);
		Assert.Equal(34, target[36]);
		Assert.Equal(45, target[47]);
	}

	[Fact]
	public void CountedPointerHoldersStoreWhatIsReadBack()
	{
		int slot;
		int* s = &slot;
		// Distinct constant addresses let each assertion tell which store it is reading back.
		Assert.Equal(0x1000, (int)Module1.bsm((iC*)Module1.bmx((Vd*)s, (V7*)0x1000)));
		Assert.Equal(0x1004, (int)Module1.bsn((iC*)Module1.bmx((Vd*)s, (V7*)0x1004)));
		Assert.Equal(0x1008, (int)Module1.btd((cb*)Module1.btb((be*)s, (qy*)0x1008)));
		Assert.Equal(0x100C, (int)Module1.bti((cc*)Module1.btg((bf*)s, (q2*)0x100C)));
		int other;
		// bxm copies the word held in the slot into other.
		Module1.bxm((Qv*)&other, (cc*)s);
		Assert.Equal(0x100C, other);
		Module1.bmw((Qi*)s, (q0*)0x1010);
		Assert.Equal(0x1010, (int)Module1.bui((Qh*)s));
		Module1.bmr((Qn*)s, (QG*)0x1014);
		Assert.Equal(0x1014, (int)Module1.buj((QD*)s));
		Module1.bmy((QH*)s, (qd*)0x1018);
		Assert.Equal(0x1018, (int)Module1.buk((QI*)s));
		Module1.bmv((QF*)s, (QQ*)0x101C);
		Assert.Equal(0x101C, (int)Module1.bum((Ql*)s));
		Module1.bns((Qf*)s, (CefApp*)0x1020);
		Assert.Equal(0x1020, (int)Module1.buo((nj*)s));
		Module1.bnu((Qo*)s, (Qu*)0x1024);
		Assert.Equal(0x1024, (int)Module1.brl((iZ*)s));
		Module1.bnx((QS*)s, (qR*)0x1028);
		Assert.Equal(0x1028, (int)Module1.brm((iZ*)s));
		// brp and brq must both read the word that bnx stored.
		Assert.Equal(0x1028, (int)Module1.brp((i4*)s));
		Assert.Equal(0x1028, (int)Module1.brq((i4*)s));
	}
}
