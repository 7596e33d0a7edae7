using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// Builds the table scene ("begin"): the objects that GameController and the table's scripts
/// reach through their fields and tags, the four decks of 54 cards, and the buttons the scripts
/// lock and unlock.
/// </summary>
public static class BeginScene
{
    // The card numbers, as the code compares them (ElAlir, Control, the sorts, findSmallestTrump,
    // DiscardCards, KacAlirKozlu and BidVer):
    //   value   trump Uptown, higher wins: 2..13, ace 14; little joker 15, big joker 16, so a joker
    //           beats every trump and the big one the little one. UptownToDowntownConverter
    //           mirrors 2..13 only, so the ace stays on top in the Downtown estimates too.
    //   value2  trump Downtown, lower wins: ace 1, 2..13 as printed; little joker 0, big joker -1.
    //   value3  No Trump Uptown, higher wins: 2..13, ace 14; little joker 0, big joker 1: jokers
    //           never win in No Trump, so they rank lowest and are the first thrown or discarded.
    //   value4  No Trump Downtown, lower wins: ace 1, 2..13; little joker 14, big joker 15.
    //   suitInt suit groups before a trump is chosen: karo 1, sinek 2, kupa 3, maca 4, jokers 5
    //           (changeSortInt then gives the trump 4; jokers stay after it).
    //   cardNum the 1-based mainDeck number that prepDecks use: karo 2..ace are 1..13, kupa
    //           14..26, maca 27..39, sinek 40..52, little joker 53, big joker 54.
    static readonly string[] Suits = { "karo", "kupa", "maca", "sinek" };
    static readonly int[] SuitInts = { 1, 3, 4, 2 };

    public static void Build()
    {
        var throwSound = new GameObject("Throw sound");
        throwSound.tag = "Throw sound";
        var dealSound = new GameObject("Deal sound");

        // Card designs are kept off the table, as prefabs are: an inactive holder, whose cards
        // come to life only as copies.
        var cards = Obj("Cards", null);
        cards.SetActive(false);
        Sprite[] backs = Sprites("back 1", "back 2", "back 3", "back 4");
        var decks = new GameObject[4][];
        for (int d = 0; d < 4; d++)
            decks[d] = MakeDeck(Obj("Deck " + (d + 1), cards.transform));
        cards.AddComponent<CardSort>();

        var table = Obj("Table", null);
        table.AddComponent<SpriteRenderer>();
        Child(table, 0, "VIP cloth");
        Child(table, 1, "Trump");
        Child(table, 2, "Direction");
        Child(table, 3, "No trump badge");
        var tableScript = table.AddComponent<Table>();
        tableScript.tables = Sprites("table 1", "table 2", "table 3", "table 4");
        tableScript.trumps = Sprites("karo", "kupa", "maca", "sinek");
        tableScript.noTrump = Sprites("no trump", "trump");
        tableScript.upDown = Sprites("uptown", "downtown");

        var scoreBoard = Obj("Score board", null);
        Child(scoreBoard, 0, "Red score").AddComponent<TextMesh>();
        Child(scoreBoard, 1, "Blue score").AddComponent<TextMesh>();
        Child(scoreBoard, 2, "Board");
        Child(scoreBoard, 3, "Trump").AddComponent<SpriteRenderer>();
        Child(scoreBoard, 4, "Red label").AddComponent<TextMesh>().text = "RED";
        scoreBoard.transform.GetChild(4).gameObject.AddComponent<text2>();
        Child(scoreBoard, 5, "Blue label").AddComponent<TextMesh>().text = "BLUE";
        scoreBoard.transform.GetChild(5).gameObject.AddComponent<text>();
        scoreBoard.AddComponent<TrumpScoreBoard>().trumps = new List<Sprite>(Sprites("karo", "kupa", "maca", "sinek", "no trump"));

        var bar = Obj("Bar", null);
        var betText = Obj("Bet", bar.transform);
        betText.AddComponent<TextMesh>();
        betText.AddComponent<bet>();
        bar.AddComponent<Bar>().betText = betText;

        var handBar = Obj("Hand bar", null);
        handBar.AddComponent<SpriteRenderer>();
        Child(handBar, 0, "Coin icon");
        Child(handBar, 1, "Coins").AddComponent<TextMesh>();
        Child(handBar, 2, "Name").AddComponent<TextMesh>();
        handBar.AddComponent<HandBar>().hands = Sprites("hand bar 1", "hand bar 2", "hand bar 3", "hand bar 4");

        // The dealer's deck: its back, the kitty's cards and the card flying out while dealing.
        var deck = Obj("Deck", null);
        deck.AddComponent<Animator>();
        Child(deck, 0, "Deck back").AddComponent<SpriteRenderer>();
        var deckAnim = Child(deck, 1, "Kitty");
        deckAnim.AddComponent<Animator>();
        for (int i = 2; i <= 14; i += 3)
            Child(deckAnim, i, "Kitty back").AddComponent<SpriteRenderer>();
        var atilacak = Child(deck, 2, "Dealt card");
        atilacak.AddComponent<Animator>();
        Child(atilacak, 0, "Back").AddComponent<SpriteRenderer>();
        deck.AddComponent<CardBacks>().backs = backs;

        var playersAnim = Obj("Players", null);
        GameObject player1 = Seat(playersAnim, 1), player2 = Seat(playersAnim, 2), player3 = Seat(playersAnim, 3), player4 = Seat(playersAnim, 4);
        player1.AddComponent<Player1>();
        player2.AddComponent<Player2>();
        player3.AddComponent<Player3>();
        player4.AddComponent<Player4>();
        player1.transform.GetChild(2).gameObject.AddComponent<Avatar>();
        player2.transform.GetChild(2).gameObject.AddComponent<avatar2>();
        player4.transform.GetChild(2).gameObject.AddComponent<avatar4>();
        player3.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = UGC2.Instance.avatars[UGC2.Instance.selectedProfile - 1];

        var canvas = Obj("Canvas", null);
        canvas.AddComponent<Animator>();
        var canvas2 = Obj("Canvas 2", null);
        canvas2.AddComponent<Animator>();

        var skip = Obj("Skip", canvas.transform);
        skip.AddComponent<Animator>();
        skip.SetActive(false);

        var dark = Obj("Dark", canvas.transform);
        dark.SetActive(false);

        var watchAndShowCards = Obj("Watch and show cards", canvas.transform);
        for (int i = 0; i < 3; i++)
            Host.Bind("GameController.ShowCards", Child(watchAndShowCards, i, "Show cards").AddComponent<Button>());

        // Cards played so far, by seat (children 1 to 4, one slot per trick), shown after a video.
        var playedCards = Obj("Played cards", canvas.transform);
        Child(playedCards, 0, "Close");
        for (int s = 1; s <= 4; s++)
        {
            GameObject row = Child(playedCards, s, "Seat " + s);
            for (int i = 0; i < 12; i++)
                Child(row, i, "Slot " + (i + 1));
        }
        playedCards.SetActive(false);

        // The bid popup; bidSet's children 1 to 10 are the buttons press3..press7, pressUp,
        // pressDown, pressNo, pressBid and pressPass.
        var bidPop = Obj("Bid popup", canvas.transform);
        bidPop.AddComponent<Animator>();
        var bidSet = Obj("Bid set", bidPop.transform);
        Sprite[] active = Sprites("number", "number locked", "uptown", "direction locked", "downtown");
        string[] bidNames = { "3", "4", "5", "6", "7", "Uptown", "Downtown", "No Trump", "Bid", "Pass" };
        string[] bidMethods = { "press3", "press4", "press5", "press6", "press7", "pressUp", "pressDown", "pressNo", "pressBid", "pressPass" };
        Child(bidSet, 0, "Title");
        for (int i = 1; i <= 10; i++)
        {
            GameObject b = Child(bidSet, i, bidNames[i - 1]);
            b.AddComponent<Image>().sprite = i <= 5 ? active[0] : i == 6 ? active[2] : i == 7 ? active[4] : null;
            Host.Bind("GameController." + bidMethods[i - 1], b.AddComponent<Button>());
            if (i >= 9)
                Child(b, 0, "Label").AddComponent<Text>().text = bidNames[i - 1].ToUpper();
        }

        var kittyDiscard = Obj("Kitty discard", canvas.transform);
        kittyDiscard.AddComponent<Animator>();
        var discardLabel = Obj("Label", kittyDiscard.transform);
        discardLabel.AddComponent<TextMesh>().text = "Choose 6 cards to discard";
        discardLabel.AddComponent<discardText>();

        // Game over: panel children 3 (blue) and 6 (red) hold the badges, avatars and score,
        // 7 the exp, 8 the coins and 9 the replay button.
        var gameOver = Obj("Game over", canvas.transform);
        Child(gameOver, 0, "Backdrop");
        var gameOverPanel = Child(gameOver, 1, "Panel");
        foreach (int team in new[] { 3, 6 })
        {
            GameObject side = Child(gameOverPanel, team, team == 3 ? "Blue team" : "Red team");
            Child(side, 0, "Win badge");
            Child(side, 1, "Winner").SetActive(false);
            Child(side, 2, "Crown");
            Child(Child(side, 3, "Avatar 1"), 0, "Picture").AddComponent<Image>();
            Child(Child(side, 4, "Avatar 2"), 0, "Picture").AddComponent<Image>();
            Child(side, 6, "Score").AddComponent<Text>();
            Child(side, 7, "Lose badge");
        }
        Child(Child(gameOverPanel, 7, "Exp"), 0, "Amount").AddComponent<Text>();
        Child(Child(gameOverPanel, 8, "Coins"), 0, "Amount").AddComponent<Text>();
        GameObject replay = Child(gameOverPanel, 9, "Play again");
        Host.Bind("GameController.StartNewGame", replay.AddComponent<Button>());
        Child(replay, 0, "Label").AddComponent<Text>().text = "PLAY AGAIN";

        var handOver = Obj("Hand over", canvas.transform);
        var handOverPanel = Child(handOver, 1, "Panel");
        foreach (int team in new[] { 1, 2 })
        {
            GameObject side = Child(handOverPanel, team, team == 1 ? "Blue team" : "Red team");
            Child(Child(side, 0, "Avatar 1"), 0, "Picture").AddComponent<Image>();
            Child(Child(side, 1, "Avatar 2"), 0, "Picture").AddComponent<Image>();
            Child(side, 2, "Score").AddComponent<Text>();
        }

        // Level up: child 0 the backdrop a tap closes, child 1 the panel, grown by LevelUp.
        var level = Obj("Level", canvas.transform);
        GameObject levelBackdrop = Child(level, 0, "Backdrop");
        levelBackdrop.AddComponent<BoxCollider2D>().size = new Vector2(2000, 1200);
        levelBackdrop.SetActive(false);
        GameObject levelPanel = Child(level, 1, "Panel");
        levelPanel.transform.localScale = new Vector3(0.0001f, 0.0001f, 1);
        Child(levelPanel, 1, "Glow").SetActive(false);
        Child(Child(levelPanel, 2, "Avatar"), 0, "Picture").AddComponent<Image>();
        Child(levelPanel, 5, "Exp").AddComponent<Text>();
        Child(Child(levelPanel, 6, "Coins"), 0, "Amount").AddComponent<Text>();

        var areyousure = Obj("Are you sure", canvas.transform);
        areyousure.AddComponent<Animator>();
        var sureText = Obj("Message", areyousure.transform);
        sureText.AddComponent<Text>();
        sureText.AddComponent<AreYouSure>();

        // Pause menu: panel child 1 holds the sound (3) and music (4) icons.
        Sprite[] soundlist = Sprites("sound on", "sound off"), music = Sprites("music on", "music off");
        var pause = Obj("Pause", canvas2.transform);
        GameObject pausePanel = Child(pause, 1, "Panel");
        Child(pausePanel, 3, "Sound").AddComponent<Image>();
        Child(pausePanel, 4, "Music").AddComponent<Image>();

        var controller = new GameObject("GameController");
        controller.tag = "controller";
        var gc = controller.AddComponent<GameController>();
        gc.sound = dealSound.AddComponent<AudioSource>();
        gc.cardThrow = throwSound.AddComponent<AudioSource>();
        gc.Deck1 = decks[0];
        gc.Deck2 = decks[1];
        gc.Deck3 = decks[2];
        gc.Deck4 = decks[3];
        gc.mainDeck = new List<GameObject>(decks[0]);
        gc.playerHand = new List<GameObject>();
        gc.kittyHand = new List<GameObject>();
        gc.players = new List<GameObject>();
        gc.elAlir = new UGC2.throwCard();
        gc.GameInfo = new GameInfo();
        gc.atilacak = atilacak;
        gc.watchAndShowCards = watchAndShowCards;
        gc.deck = deck;
        gc.PlayedCards = playedCards;
        gc.player1 = player1;
        gc.player2 = player2;
        gc.player3 = player3;
        gc.player4 = player4;
        gc.bidPop = bidPop;
        gc.dark = dark;
        gc.kittyDiscard = kittyDiscard;
        gc.deckAnim = deckAnim;
        gc.table = table;
        gc.canvas = canvas;
        gc.canvas2 = canvas2;
        gc.bidSet = bidSet;
        gc.gameOver = gameOver;
        gc.handOver = handOver;
        gc.level = level;
        gc.pause = pause;
        gc.areyousure = areyousure;
        gc.skip = skip;
        gc.active = active;
        gc.soundlist = soundlist;
        gc.music = music;
        gc.ok = Sprites("uptown", "downtown", "no trump");
    }

    // One deck: 4 suits by 2..ace, then the little and the big joker, in mainDeck's order.
    static GameObject[] MakeDeck(GameObject holder)
    {
        var deck = new GameObject[54];
        for (int s = 0; s < 4; s++)
            for (int rank = 2; rank <= 14; rank++)
            {
                int aceLow = rank == 14 ? 1 : rank;
                deck[s * 13 + rank - 2] = Card(holder, Suits[s] + " " + rank, Suits[s], SuitInts[s], rank, aceLow, rank, aceLow);
            }
        deck[52] = Card(holder, "little joker", "joker", 5, 15, 0, 0, 14);
        deck[53] = Card(holder, "big joker", "joker", 5, 16, -1, 1, 15);
        for (int i = 0; i < 54; i++)
            deck[i].GetComponent<CardTouch>().cardNum = i + 1;
        return deck;
    }

    static GameObject Card(GameObject holder, string name, string suit, int suitInt, int value, int value2, int value3, int value4)
    {
        GameObject card = Obj(name, holder.transform);
        card.transform.localScale = new Vector3(65, 65, 1);
        card.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        var touch = card.AddComponent<CardTouch>();
        touch.suit = suit;
        touch.suitInt = suitInt;
        touch.value = value;
        touch.value2 = value2;
        touch.value3 = value3;
        touch.value4 = value4;
        card.AddComponent<LayerSorting>();
        // 91 x 130 on the table at scale 65: narrower than the gap between two cards of a hand.
        card.AddComponent<BoxCollider2D>().size = new Vector2(1.4f, 2f);
        return card;
    }

    // A seat: child 2 the avatar, child 3 the bid bubble (direction, number, pass marker).
    static GameObject Seat(GameObject players, int seat)
    {
        GameObject go = Obj("Player " + seat, players.transform);
        go.AddComponent<Animator>();
        Child(go, 0, "Name");
        Child(go, 1, "Frame");
        Child(go, 2, "Avatar").AddComponent<SpriteRenderer>();
        GameObject bubble = Child(go, 3, "Bid");
        Child(bubble, 0, "Direction").AddComponent<SpriteRenderer>();
        Child(bubble, 1, "Number").AddComponent<TextMesh>();
        Child(bubble, 2, "Pass").AddComponent<TextMesh>().text = "PASS";
        for (int i = 0; i < 3; i++)
            bubble.transform.GetChild(i).gameObject.SetActive(false);
        bubble.SetActive(false);
        return go;
    }

    static GameObject Obj(string name, Transform parent)
    {
        var go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent, false);
        return go;
    }

    // Child index of parent (made, with the empty ones before it, when missing), named.
    static GameObject Child(GameObject parent, int index, string name)
    {
        GameObject go = parent.transform.GetChild(index).gameObject;
        go.name = name;
        return go;
    }

    static Sprite[] Sprites(params string[] names)
    {
        var sprites = new Sprite[names.Length];
        for (int i = 0; i < names.Length; i++)
            sprites[i] = new Sprite { name = names[i] };
        return sprites;
    }
}
