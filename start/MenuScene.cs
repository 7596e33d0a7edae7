using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// Builds the "Main menu" scene: the objects the menu scripts name through their fields, the
/// project's components on them, and their inspector fields.
/// </summary>
public static class MenuScene
{
    // The profile selector offers twelve avatars (pages 0 to 11).
    const int Profiles = 12;

    public static void Build()
    {
        // UGC2 and AdManager first: the others read them in Awake.
        var ugc2 = new GameObject("UGC2").AddComponent<UGC2>();
        ugc2.player1 = new List<GameObject>();
        ugc2.player2 = new List<GameObject>();
        ugc2.player3 = new List<GameObject>();
        ugc2.player4 = new List<GameObject>();
        ugc2.kitty = new List<GameObject>();
        ugc2.thrownCards = new List<GameObject>();
        ugc2.avatars = new List<Sprite>();
        ugc2.otherAvatars = new List<Sprite>();
        for (int i = 1; i <= Profiles; i++)
        {
            ugc2.avatars.Add(new Sprite { name = "avatar " + i });
            ugc2.otherAvatars.Add(new Sprite { name = "opponent " + i });
        }
        ugc2.prepDeck1 = PreparedDeck(1);
        ugc2.prepDeck2 = PreparedDeck(2);
        ugc2.prepDeck3 = PreparedDeck(3);
        ugc2.prepDeck4 = PreparedDeck(4);
        ugc2.prepDeck5 = PreparedDeck(5);

        var ads = new GameObject("AdManager").AddComponent<AdManager>();

        // The canvas plays the popups' open and close states.
        var canvas = new GameObject("canvas");
        canvas.AddComponent<Animator>();

        var ugc = Make("UGC", canvas).AddComponent<UGC>();
        ugc.canvas = canvas;

        // Settings: the switches' animators and the music.
        ugc.sound_Bg = Make("sound_Bg", canvas);
        ugc.music_Bg = Make("music_Bg", canvas);
        ugc.notif_Bg = Make("notif_Bg", canvas);
        ugc.fast_bg = Make("fast_bg", canvas);
        ugc.music = Make("music", canvas);
        ugc.music.AddComponent<AudioSource>();

        // The selectors: page n of each shows item n, child n of the content (child 0).
        ugc.deck = Selector("deck", canvas);
        ugc.back = Selector("back", canvas);
        ugc.table = Selector("table", canvas);
        ugc.profile = Selector("profile", canvas);

        // Name and pictures.
        ugc.user = Make("user", canvas);
        ugc.user.AddComponent<Text>();
        ugc.profileBg = Make("profileBg", canvas);
        Make("name", ugc.profileBg).AddComponent<Text>();
        ugc.playerPic = Make("playerPic", canvas);
        Make("picture", ugc.playerPic).AddComponent<Image>();
        ugc.playerPic2 = Make("playerPic2", canvas);
        Make("picture", ugc.playerPic2).AddComponent<Image>();

        // Rooms: the list is child 1, its children 2 to 5 are green, red, blue and turquoise.
        ugc.rooms = Make("rooms", canvas);
        Make("title", ugc.rooms);
        var list = Make("list", ugc.rooms);
        Make("header", list);
        Make("close", list);
        string[] roomNames = { "green", "red", "blue", "turquoise" };
        string[] roomMethods = { "Green", "Red", "Blue", "Turquoise" };
        for (int i = 0; i < 4; i++)
        {
            var room = Make(roomNames[i], list);
            Make("frame", room);
            var play = Make("play", room);
            Make("lock", room);
            Make("stake", room).AddComponent<Text>();
            Make("coin", room).AddComponent<Image>();
            Host.Bind("UGC." + roomMethods[i], room.AddComponent<Button>());
            Host.Bind("UGC." + roomMethods[i] + "Room", play.AddComponent<Button>());
        }

        // Ad buttons: each has its label as child 0.
        ugc.watchAndEarn = Make("watchAndEarn", canvas);
        Make("label", ugc.watchAndEarn).AddComponent<Text>();
        ugc.claimx2 = Make("claimx2", canvas);
        Make("label", ugc.claimx2).AddComponent<Text>();
        ads.watchAndEarn = ugc.watchAndEarn.AddComponent<Button>();
        ads.claimx2 = ugc.claimx2.AddComponent<Button>();
        Host.Bind("UGC.WatchAndEarn", ads.watchAndEarn);
        Host.Bind("AdManager.ShowRewardedVideo", ads.watchAndEarn);
        Host.Bind("UGC.GetDouble", ads.claimx2);

        // The daily gift: child 0 is its glow, child 1 the claim button that DailyBonus locks.
        ugc.dailygift = Make("dailygift", canvas);
        ugc.dailygift.AddComponent<Animator>();
        Make("glow", ugc.dailygift);
        var claim = Make("claim", ugc.dailygift).AddComponent<Button>();
        Host.Bind("DailyBonus.Claim", claim);
        Host.Bind("UGC.Claim", claim);

        // Popups: child 0 is the backdrop a tap closes, child 1 the panel; hidden until opened.
        ugc.coin = Popup("coin", canvas);
        ugc.rated = Popup("rated", canvas);
        ugc.level = Popup("level", canvas);
        ugc.dailyReward = Popup("dailyReward", canvas);
        ugc.dailyReward.transform.GetChild(1).GetChild(3).name = "amount";
        ugc.rate = Make("rate", canvas);
        ugc.rate.AddComponent<Animator>();
        ugc.continuePop = Make("continuePop", canvas);
        ugc.continuePop.AddComponent<Animator>();
        ugc.continuePop2 = Make("continuePop2", canvas);
        ugc.continuePop2.AddComponent<Animator>();
        ugc.acilisKorumasi = Make("acilisKorumasi", canvas);

        // The store.
        var store = Make("store", canvas);
        var purchaser = store.AddComponent<Purchaser>();
        purchaser.g1000 = Make("g1000", store).AddComponent<Text>();
        purchaser.g5000 = Make("g5000", store).AddComponent<Text>();
        purchaser.g15000 = Make("g15000", store).AddComponent<Text>();
        purchaser.g50000 = Make("g50000", store).AddComponent<Text>();
        purchaser.no_ads = Make("no_ads", store).AddComponent<Text>();
        purchaser.purchased = Popup("purchased", canvas);
        purchaser.purchased.AddComponent<Animator>();

        // DailyBonus sits on the daily reward popup, whose panel shows the amount.
        var bonus = ugc.dailyReward.AddComponent<DailyBonus>();
        bonus.canvas = canvas;
        bonus.dailyReward = ugc.dailyReward;
        bonus.dailygift = ugc.dailygift;

        ugc.profile.AddComponent<SelectProfile>().horizontal = ugc.profile;

        Make("coins", canvas).AddComponent<CoinShop>();
        Make("levelBar", canvas).AddComponent<LevelBar>();
        Make("exp", canvas).AddComponent<NewBehaviourScript>();
        Make("day", canvas).AddComponent<day>();
        Make("deneme", canvas).AddComponent<deneme>();

        var slider = Make("slider", canvas);
        slider.AddComponent<SliderKontrol>();
        Make("value", slider).AddComponent<SliderText>().slider = slider.GetComponent<Slider>();

        // The level popup's backdrop closes it.
        var close = ugc.level.transform.GetChild(0).gameObject.AddComponent<Close>();
        close.level = ugc.level;
        close.canvas = canvas;

        Make("glow", canvas).AddComponent<Effect>();
        Make("giftBox", canvas).AddComponent<jumpingbox>();
        Make("shine", canvas).AddComponent<Rotate>();
        Make("coinIcon", canvas).AddComponent<coinjump>();
    }

    static GameObject Make(string name, GameObject parent)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    static GameObject Selector(string name, GameObject parent)
    {
        var go = Make(name, parent);
        go.AddComponent<HorizontalScrollSnap>();
        Make("content", go);
        return go;
    }

    static GameObject Popup(string name, GameObject parent)
    {
        var go = Make(name, parent);
        var backdrop = Make("backdrop", go);
        backdrop.AddComponent<BoxCollider2D>().size = new Vector2(1920, 1080);
        backdrop.transform.position = new Vector3(960, 540, 0);
        backdrop.SetActive(false);
        var panel = Make("panel", go);
        panel.transform.localScale = new Vector3(0.0001f, 0.0001f, 1);
        Make("title", panel);
        Make("body", panel).SetActive(false);
        return go;
    }

    // A fixed shuffle of the card numbers 1 to 54.
    static List<int> PreparedDeck(int seed)
    {
        var deck = new List<int>();
        for (int i = 1; i <= 54; i++) deck.Add(i);
        var random = new System.Random(seed);
        for (int i = deck.Count - 1; i > 0; i--)
        {
            int j = random.Next(i + 1);
            int t = deck[i]; deck[i] = deck[j]; deck[j] = t;
        }
        return deck;
    }
}
