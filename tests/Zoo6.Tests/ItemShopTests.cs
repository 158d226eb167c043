/*
 * Drives the item and shop features through the scene: each test seeds saved state through
 * Serialization or PlayerPrefs, loads the scene, taps named UI objects, and then checks item
 * counts, gold, labels and saved files. Seeding must come before Load, because the items and the
 * gold ledger read their saved values when the scene starts. Helpers such as Load, StartRound,
 * Skewer, Queues, Tap, Item and Shown come from the Game base class or the statically imported
 * Steps. Every test ends by asserting that the engine logged no errors.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Steps;

public class ItemShopTests : Game
{
	/// <summary>
	/// Writes an unlocked Info with the given charge count under the key "_Item" + letter. Only a
	/// scene loaded after this call sees it.
	/// </summary>
	static void Unlocked(string letter, int count)
	{
		Serialization.save("_Item" + letter, new Item.Info { isLock = false, count = count });
	}

	[Fact]
	public void C1_TappedItemsSpendAChargeRunTheirEffectAndTheCountIsSaved()
	{
		// Two charges each, so after one tap of every item the count checked at the end is 2 − 1 =
		// 1.
		foreach (var letter in new[] { "A", "B", "C", "E" }) Unlocked(letter, 2);
		Load();
		StartRound();
		// spear[0] is the animal the top-removal item takes. The other two must stay at local
		// heights 4 and 2.
		var spear = Skewer(3);

		Tap(Items + "/_ItemA"); // ItemRemoveTop: the top animal dies, the others keep their slots
		Assert.Equal(0, spear[0].hp);
		// A killed animal is moved under App.singleton.temp instead of staying on the spear.
		Assert.Same(App.singleton.temp, spear[0].transform.parent);
		Assert.Equal(new[] { 4f, 2f }, spear.Skip(1).Select(a => a.transform.localPosition.y));

		Tap(Items + "/_ItemC"); // ItemRemoveAll: the spear is emptied
		Assert.Equal(0, Pike.singleton.animalRoot.childCount);
		Assert.All(spear, a => Assert.Equal(0, a.hp));

		// Each queue's first animal is taken before the tap, because afterwards it is no longer
		// reachable through Queues.
		var lowest = Queues().Select(q => q[0]).ToList();
		Tap(Items + "/_ItemB"); // ItemRemoveLast: each queue loses its lowest animal and gets a new one on top
		Assert.All(lowest, a => Assert.Same(App.singleton.temp, a.transform.parent));
		Assert.Equal(1, AnimalBuilder.singleton.level);
		// Each queue loses one animal and gains one, so it is back at four.
		Assert.All(Queues(), q => Assert.Equal(4, q.Count));

		var before = Queues().SelectMany(q => q).ToList();
		Tap(Items + "/_ItemE"); // ItemRefresh: every queued animal is replaced
		Assert.All(before, a => Assert.Equal(0, a.hp));
		// Every earlier animal now has 0 hp, so all 12 living queued animals are new ones.
		Assert.Equal(12, Queues().SelectMany(q => q).Count(a => a.hp > 0));

		// The round is paused before quitting. Each item is then checked in three places that must
		// agree: its Info, its on-screen label and the saved file.
		App.singleton.pause();
		App.singleton.quit(); // Zoo6.onQuit saves the items
		foreach (var letter in new[] { "A", "B", "C", "E" })
		{
			Assert.Equal(1, Item(letter).info.count);
			Assert.Equal(1, Shown(Items + "/_Item" + letter + "/quan2/New Text"));
			Assert.Equal(1, Serialization.read<Item.Info>("_Item" + letter).count);
		}
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void C1_ItemsDoNothingWhenPausedLockedEmptyInATutorialOrWithNothingOnTheSpear()
	{
		Unlocked("A", 2); Unlocked("C", 2); Unlocked("E", 0); // _ItemB stays locked, as new saves are
		Load();
		StartRound();
		// Every queued animal is kept, so the end of the test can show that no ignored tap hurt
		// any of them.
		var queued = Queues().SelectMany(q => q).ToList();

		Tap(Items + "/_ItemC"); // ItemRemoveAll with nothing on the spear
		// _ItemB is locked, so this tap must do nothing.
		Tap(Items + "/_ItemB");
		// _ItemE is unlocked but has zero charges.
		Tap(Items + "/_ItemE");
		// One animal is put on the spear so the later taps can show whether the top-removal item
		// fires.
		var spear = Skewer(1);
		App.singleton.pause();
		// This tap comes while paused and must be ignored.
		Tap(Items + "/_ItemA");
		App.singleton.resume();
		// With currSceneInfo.guanka set to "1", the tap after it must also be ignored; this is the
		// tutorial case from the test name.
		Zoo6.singleton.currSceneInfo.guanka = "1";
		Tap(Items + "/_ItemA");

		// Every count is unchanged, so none of the taps spent a charge.
		Assert.Equal(new[] { 2, 2, 2, 0 }, new[] { "A", "B", "C", "E" }.Select(l => Item(l).info.count));
		// 100 is the hp of an unhurt animal, against 0 for the killed animals in the test above.
		Assert.Equal(100, spear[0].hp);
		Assert.All(queued, a => Assert.Equal(100, a.hp));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void C2_TranspositionSwapsTwoPickedAnimals()
	{
		Load();
		StartRound();
		// The first animal of queues 0 and 1 is picked, and its position and parent are kept to
		// check the exchange.
		var a = Queues()[0][0];
		var b = Queues()[1][0];
		Vector3 pa = a.transform.position, pb = b.transform.position;
		Transform qa = a.transform.parent, qb = b.transform.parent;

		Tap(Zui + "/_ItemD"); // opens the picking panel
		// These taps use world positions and pick the two animals in order.
		TapAt(pa);
		TapAt(pb);
		// 0.6 s lets the swap finish before the checks run.
		Run(0.6f);

		Assert.Same(qb, a.transform.parent);
		Assert.Same(qa, b.transform.parent);
		Assert.Equal(pb, a.transform.position);
		Assert.Equal(pa, b.transform.position);
		Assert.Equal(1, Item("D").info.count);
		// The picking panel's collider is off again, so further taps no longer pick animals.
		Assert.False(Get<Collider>(Zui + "/_ItemD/panel").enabled);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void C3_EndlessMeterFillsOverLevelsAndGivesTheChargeBack()
	{
		// This is set before Load so the endless button starts the mode instead of the purchase
		// popup shown in D4.
		PlayerPrefs.SetString("wuxian", "true"); // endless mode bought
		Load();
		Tap(Endless);
		Tap(Shop2Panel + "/StartWuXian"); // Zoo6.InfiniteStartGame: every item unlocked with one charge
		Assert.Equal("wuxian", Zoo6UI.singleton.banben);
		var item = Item("E");
		Tap(Items + "/_ItemE"); // spends it: the item hides and its meter shows
		Assert.Equal(0, item.info.count);
		Assert.False(item.renderer.enabled);
		// The meter is found by its clone name. It exists only while the spent charge is being
		// earned back.
		var meter = GameObject.Find("xulicao(Clone)").transform;

		// Fourteen addItem calls fill the meter part of the way. Part q5 must be shown by level 7
		// and q2 by level 14.
		for (int level = 1; level <= 14; level++)
		{
			ItemManager.singleton.addItem(); // what AnimalBuilder.autoSpawnAnimal calls on each endless level
			if (level == 7) Assert.True(meter.Find("q5").renderer.enabled);
		}
		Assert.True(meter.Find("q2").renderer.enabled);
		ItemManager.singleton.addItem(); // level[0] = 15: the meter is full
		// 1.1 s lets the full meter go away and the charge come back.
		Run(1.1f);

		Assert.Null(GameObject.Find("xulicao(Clone)"));
		Assert.Equal(1, item.info.count);
		// levelcount is back at 0, so the next spend starts the meter from empty.
		Assert.Equal(0, item.levelcount);
		Assert.True(item.renderer.enabled);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void C4_UnlockedBigLevelGivesItsItemTwoChargesOnce()
	{
		PlayerPrefs.SetString("daguanka1", "true"); // group 1 was unlocked by finishing group 0
		Load();
		// The scene manager's index is set to 1 before the group is placed.
		SceneManager.singleton.index = 1;
		var group = Obj("prefabs/1");
		// The group names _ItemB as its item. The item starts at 0 charges, so the gift shows as
		// exactly 2.
		group.GetComponent<BigSceneInfo>().daojuname = "_ItemB";
		var item = Item("B");
		item.info.count = 0;

		Object.Instantiate(group); // Move places the group on the map
		Run(0.1f);
		Assert.False(item.info.isLock);
		Assert.Equal(2, item.info.count);
		Assert.Equal(2, Serialization.read<Item.Info>("_ItemB").count);
		// This flag records the gift, so placing the group again must not give it a second time.
		Assert.Equal("true", PlayerPrefs.GetString("zengsong_ItemB"));

		// A purchase adds one charge. After the second placement the count is 3 = 2 gifted + 1
		// bought, which proves no second gift.
		ItemManager.singleton.buy(item);
		Object.Instantiate(group); // the map shows the group again
		Run(0.1f);
		Assert.Equal(3, item.info.count);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void D1_Shop0BuysAnItemWithGoldAndRefusesWhenGoldIsShort()
	{
		Unlocked("A", 2);
		// 150 gold is saved under "items". One purchase leaves 50, so an item costs 100 and the
		// second purchase finds too little.
		Serialization.save("items", 150);
		Load();
		OpenShop0();

		Tap(Shop0Panel + "/ItemA/Buy");
		Assert.Equal(3, Item("A").info.count);
		Assert.Equal(50, ItemManager.singleton.gold);
		Assert.Equal(3, Shown(Shop0Panel + "/ItemA/itemcount"));
		Assert.Equal(50, Shown(Shop0Panel + "/gold"));
		Assert.Equal(3, Serialization.read<Item.Info>("_ItemA").count);
		Assert.Equal(50, Serialization.read<int>("items"));

		// The second purchase costs 100 but only 50 is left, so it is refused and the shortfall
		// prompt opens.
		Tap(Shop0Panel + "/ItemA/Buy");
		Assert.Equal(3, Item("A").info.count);
		Assert.Equal(50, ItemManager.singleton.gold);
		Assert.True(Obj(Zui + "/renascencePanel").activeSelf); // the "not enough gold" prompt
		// str holds "shop0", naming the shop the prompt was opened from; D3 sees "shop2" the same
		// way.
		Assert.Equal("shop0", GameUI.singleton.str);
		// The Buy button's collider stays off while the prompt shows.
		Assert.False(Get<Collider>(Shop0Panel + "/ItemA/Buy").enabled);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void D2_Shop1AsksBillingAndOnlyThePaidCallbackAddsGold()
	{
		Load();
		OpenShop0();
		Tap(Shop0Panel + "/_GotoShop1");
		Tap(Shop1Panel + "/Items/A/Buy");
		// One second gives the billing request time to reach monkeyMoney.requests.
		Run(1f);

		Assert.Contains("buyOnSMS(com.cymenex.daojuA,2000 gold,2)", monkeyMoney.requests);
		// Gold stays at the 1000 a new save starts with until payment is confirmed.
		Assert.Equal(1000, ItemManager.singleton.gold);
		Assert.False(Serialization.read<bool>("delGuangGao"));
		Assert.True(Obj(Shop1Panel + "/Items").activeSelf);

		Obj(Shop1Panel).SendMessage("SMSbuySucess", "com.cymenex.daojuA"); // what the billing plug-in sends when paid
		// 1000 + 2000 from the product = 3000. The paid callback writes this to "items" and the
		// label at once and also turns delGuangGao true.
		Assert.Equal(3000, ItemManager.singleton.gold);
		Assert.Equal(3000, Serialization.read<int>("items"));
		Assert.Equal(3000, Shown(Shop1Panel + "/gold"));
		Assert.True(Serialization.read<bool>("delGuangGao"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void D3_Shop2UpgradesAnItemAndTheWildcardChanceForGold()
	{
		// 250 gold: two upgrades are bought and 50 is left, so they cost 200 together.
		Serialization.save("items", 250);
		Load();
		Get<Zoo6UI>(Zui).gotoShop2();

		Tap(Shop2Panel + "/_Items/ItemA/_Upgrade");
		Tap(Shop2Panel + "/_Items/ItemF/_Upgrade");
		// The item upgrade is stored in the item's index and under "_ItemAlevel". The ItemF
		// upgrade raises Shop2.singleton.index and "wannengdongwujilv" instead.
		Assert.Equal(1, Item("A").index);
		Assert.Equal(1, Serialization.read<int>("_ItemAlevel"));
		Assert.Equal(1, Shop2.singleton.index);
		Assert.Equal(1, Serialization.read<int>("wannengdongwujilv"));
		Assert.Equal(50, Serialization.read<int>("items"));
		// Level 1 of 5 shows one xingjikai star followed by four xingjiguan stars, in child order.
		var stars = Obj(Shop2Panel + "/_Items/ItemA/stars").transform.Cast<Transform>().Select(t => t.name).ToList();
		Assert.Equal(new[] { "xingjikai(Clone)", "xingjiguan(Clone)", "xingjiguan(Clone)", "xingjiguan(Clone)", "xingjiguan(Clone)" }, stars);
		Assert.Equal(200, Shown(Shop2Panel + "/_Items/ItemA/price"));

		Tap(Shop2Panel + "/_Items/ItemA/_Upgrade"); // 200 needed, 50 left
		Assert.Equal(1, Item("A").index);
		Assert.Equal(50, ItemManager.singleton.gold);
		Assert.True(Obj(Zui + "/renascencePanel").activeSelf);
		Assert.Equal("shop2", GameUI.singleton.str);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void D4_EndlessAndLaterGroupsStayLockedUntilTheUnlockCallback()
	{
		Load();
		Tap(Endless); // endless mode, locked: the purchase popup shows
		Assert.True(Obj(Popup).activeSelf);
		Tap(Popup + "/_jihuo");
		Run(1f);
		// Tapping _jihuo sends the request, but nothing is unlocked until the paid callback
		// arrives.
		Assert.Contains("buyOnSMS(com.cymenex.jiesuo,unlock,6)", monkeyMoney.requests);
		Assert.False(SceneManager.singleton.wuxian);
		Tap(Popup + "/_close");
		Assert.False(Obj(Popup).activeSelf);

		OpenShop0();
		// The current level is pointed at group 1 so that _Start reaches the locked-group check.
		Zoo6.singleton.currSceneInfo.lishudaguan = 1;
		Tap(Shop0Panel + "/_Start"); // a level of group 1, locked too
		Assert.True(Obj(Popup).activeSelf);
		Assert.False(Obj(Main).activeSelf); // no round started
		Assert.False(SceneManager.singleton.wuxian);
		Assert.Equal("", PlayerPrefs.GetString("wuxian"));

		Obj(Popup).SendMessage("SMSJieSuoSucess", "com.cymenex.jiesuo"); // what the billing plug-in sends when paid
		// A single paid callback must do all of this, including setting the saved gold to 5000.
		Assert.True(SceneManager.singleton.wuxian);
		Assert.Equal("true", PlayerPrefs.GetString("wuxian"));
		Assert.False(Obj(Popup).activeSelf);
		Assert.True(Get<Collider>(Shop0Panel + "/_Start").enabled);
		Assert.Equal(5000, Serialization.read<int>("items"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void D5_GoldLedgerAddsUpToTheCapSavesAndPaysForRevival()
	{
		// Load must read the 2500 saved under "items" into gold and into Shop2's label.
		Serialization.save("items", 2500);
		Load();
		var ledger = ItemManager.singleton;
		Assert.Equal(2500, ledger.gold);
		Assert.Equal(2500, Shown(Shop2Panel + "/gold"));

		// addGold saves at once: 2500 + 500 = 3000 is on disk.
		ledger.addGold(500);
		Assert.Equal(3000, Serialization.read<int>("items"));
		// chongsheng refuses a cost above the 3000 held and returns false. It pays a cost of 1000,
		// leaving 2000.
		Assert.False(ledger.chongsheng(3001));
		Assert.True(ledger.chongsheng(1000));
		Assert.Equal(2000, Shown(Shop0Panel + "/gold"));
		// chongsheng does not save on its own. The file keeps 3000 until saveGold writes 2000.
		Assert.Equal(3000, Serialization.read<int>("items"));
		ledger.saveGold();
		Assert.Equal(2000, Serialization.read<int>("items"));

		// 2000 + 99999990 would be 100001990. The ledger caps gold at 99999999 and saves that
		// value.
		ledger.addGold(99999990);
		Assert.Equal(99999999, ledger.gold);
		Assert.Equal(99999999, Serialization.read<int>("items"));
		Assert.Empty(Engine.errors);
	}
}
