using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using com.callebex.unityadmob;
using com.spark.billing;
using com.spark.UnityAnalytics;
using Prime31;
using UnityEngine;
using Weldeza;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as the example does: the lasting objects, then the "Gameplay" scene, one frame in.
public class GameTests {
  /// <summary>
  /// Index 0 is "normal" and 1 is "pressed", so Image reads a sprite index of 1 as "pressed".
  /// </summary>
  static exAtlas atlas = new exAtlas { names = new[] { "normal", "pressed" } };

  /// <summary>
  /// The resets come before Program.Start so the start reads empty prefs, a fresh "penalty" session
  /// and an empty scene stack; the zero-length frame then lets the started objects run once.
  /// </summary>
  public GameTests() {
    Host.Reset();
    PlayerPrefs.DeleteAll();
    GameController.session = new Session("penalty");
    GameController.scenesStack.Clear();
    Program.Start();
    Host.Frame(0);
  }

  // A button two world units wide at (x, 0); the main camera shows 80 pixels a unit.
  static T Button<T>(string name, float x, Transform parent = null) where T : RegularButton, new() {
    GameObject g = GameObject.CreatePrimitive(PrimitiveType.Plane);
    g.name = name;
    g.transform.position = new Vector3(x, 0, 0);
    // Parent may be null, leaving the button at the root; Slot passes a slot transform so the
    // store buttons sit under their slot.
    g.transform.parent = parent;
    exSprite sprite = g.AddComponent<exSprite>();
    // At 80 pixels a unit this is 160 pixels square, so a touch up to 80 pixels from the centre is
    // inside: At(0.5f) is 40 pixels out and inside, At(3) is 240 pixels out and outside.
    sprite.width = sprite.height = 2;
    sprite.atlas = atlas;
    T button = g.AddComponent<T>();
    // isEnabled is the button's own flag, separate from the component's enabled; the first fact
    // checks that either one blocks firing.
    button.isEnabled = true;
    button.normalImage = "normal";
    button.pressedImage = "pressed";
    return button;
  }

  /// <summary>
  /// World x 0 maps to the screen centre, x -3 to 240 pixels left of it; the row is always the
  /// vertical centre.
  /// </summary>
  static Vector2 At(float x) { return new Vector2(Screen.width / 2 + x * 80, Screen.height / 2); }

  /// <summary>
  /// Finger 0 goes down and up at the same point, so a button there sees a full press and release
  /// inside itself.
  /// </summary>
  static void Tap(float x) {
    FingerGestures.FingerDown(0, At(x));
    FingerGestures.FingerUp(0, At(x), 0.1f);
  }

  /// <summary>
  /// Assumes the sprite is on the same object as the button, as Button builds it.
  /// </summary>
  static string Image(Component button) { return atlas.names[button.GetComponent<exSprite>().index]; }

  /// <summary>
  /// Later assertions index into this array, so they depend on the order the engine returns
  /// objects.
  /// </summary>
  static T[] All<T>() { return Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

  [Fact]
  public void ButtonFiresOnReleaseInsideOnlyAndWhileEnabled() {
    RateButton button = Button<RateButton>("Rate", 0);
    Host.Frame(0);
    FingerGestures.FingerDown(0, At(0));
    Assert.Equal("pressed", Image(button));
    Assert.True(button.audio.isPlaying);
    Assert.Equal(0, GameController.rateStatus);
    // Releasing at At(0.5f) is still inside the button, so the press counts and the image goes
    // back to normal.
    FingerGestures.FingerUp(0, At(0.5f), 0.1f);
    Assert.Equal("normal", Image(button));
    Assert.Equal(1, GameController.rateStatus);

    // Cleared so the next steps can show that a press which leaves the button does not fire.
    GameController.rateStatus = 0;
    FingerGestures.FingerDown(0, At(0));
    FingerGestures.FingerMove(0, At(3));
    Assert.Equal("normal", Image(button));
    FingerGestures.FingerUp(0, At(3), 0.1f);
    Assert.Equal(0, GameController.rateStatus);

    // With triggerOnDown set, the press alone fires, before any release.
    button.triggerOnDown = true;
    FingerGestures.FingerDown(0, At(0));
    Assert.Equal(1, GameController.rateStatus);

    GameController.rateStatus = 0;
    // Each switch is turned off while the other is on, so either alone must stop the tap.
    button.isEnabled = false;
    Tap(0);
    button.isEnabled = true;
    button.enabled = false;
    Tap(0);
    Assert.Equal(0, GameController.rateStatus);
  }

  [Fact]
  public void BackAndEscapeLoadTheLevelOnTopOfTheStack() {
    GameController.scenesStack.Push("MainMenu");
    Button<BackButton>("Back", 0);
    Host.Frame(0);
    Tap(0);
    Assert.Equal("MainMenu", Application.loadedLevelName);

    GameController.scenesStack.Push("Store");
    new GameObject("Credits").AddComponent<Credits>();
    Host.Press(KeyCode.Escape);
    Host.Frame(0);
    Assert.Equal("Store", Application.loadedLevelName);
    // An empty stack shows that both the Back tap and the Escape press removed the level they
    // loaded.
    Assert.Empty(GameController.scenesStack);
  }

  [Fact]
  public void KickedBallEndsTheRoundAtRestOutOfBoundsOrAfterAPostHit() {
    // This quaternion is a 90-degree turn about y, so the camera looks along +x; a kick along z
    // then shows its force on x.
    Camera.main.transform.rotation = new Quaternion(0, 0.70710678f, 0, 0.70710678f);
    Ball ball = Program.CurrentBall();
    ball.Kick(new Vector3(0, 0, 1));
    ball.Kick(new Vector3(0, 0, 1));
    Assert.Equal(190, ball.rigidbody.force.x, 3);
    Assert.True(ball.audio.isPlaying);
    // After a full second the ball is still moving, so the round has not advanced; only putting
    // the rigidbody to sleep ends it on the next frame, with a new ball.
    Host.Frame(1);
    Assert.Equal(0, GameController.session.round);
    ball.rigidbody.Sleep();
    Host.Frame(0);
    Assert.Equal(1, GameController.session.round);
    Assert.NotSame(ball, Program.CurrentBall());

    // With waitToNextRound at its default, a boundary hit advances the round at once.
    Program.HitBoundary();
    Assert.Equal(2, GameController.session.round);

    // A fresh session so round counts restart from 0.
    GameController.session = new Session("penalty");
    GameObject.Find("Boundary").GetComponent<Boundary>().waitToNextRound = true;
    Program.HitBoundary();
    // With waitToNextRound set, four seconds are not enough and the fifth ends the round.
    Host.Frame(4);
    Assert.Equal(0, GameController.session.round);
    Host.Frame(1);
    Assert.Equal(1, GameController.session.round);

    Program.HitPost();
    Assert.True(GameObject.Find("PostSound").GetComponent<AudioSource>().isPlaying);
    // A post hit plays its sound at once but ends the round only once a third second has passed.
    Host.Frame(2);
    Assert.Equal(1, GameController.session.round);
    Host.Frame(1);
    Assert.Equal(2, GameController.session.round);
  }

  [Fact]
  public void ThirdMissEndsTheGameBanksTheScoreAndReportsItOnceToTheModesBoard() {
    // Only the ball present before the first NextRound is marked as a goal, so later rounds are
    // misses.
    Program.CurrentBall().hitGoal = true;
    MatchController.NextRound();
    MatchController.NextRound();
    MatchController.NextRound();
    Session session = GameController.session;
    Assert.False(MatchController.isGameOver);
    Assert.False(OpenFeintController.openFeint.scores.ContainsKey(OpenFeintController.PenaltyLeaderboard));
    // The fourth round brings the third miss and ends the game; the fifth call must leave the
    // counts, banked total and board score as they were.
    MatchController.NextRound();
    MatchController.NextRound();
    Assert.True(MatchController.isGameOver);
    // Round 4, one goal, three misses and a score of 100, which is then banked into totalPoints,
    // the prefs and the penalty board.
    Assert.Equal(new[] { 4, 1, 3, 100 }, new[] { session.round, session.goals, session.missed, session.score });
    Assert.Equal(100, GameController.totalPoints);
    Assert.Equal(100, Prefs.GetInt(Prefs.TotalPointsKey));
    Assert.Equal(100, OpenFeintController.openFeint.scores[OpenFeintController.PenaltyLeaderboard]);
    Assert.True(session.scoreSubmitted);

    // In free mode three misses end the game with 0 on the free board while the penalty entry
    // keeps 100, so the board follows gameMode.
    GameController.session = new Session("free");
    for (int i = 0; i < 3; i++) MatchController.NextRound();
    Assert.Equal(0, OpenFeintController.openFeint.scores[OpenFeintController.FreeLeaderboard]);
    Assert.Equal(100, OpenFeintController.openFeint.scores[OpenFeintController.PenaltyLeaderboard]);
  }

  [Fact]
  public void PauseScreenStopsTimeAndItsButtonsResumeRestartOrExit() {
    Program.ClickPause();
    Assert.Equal(0, Time.timeScale);
    Assert.False(GameObject.Find("TopNet").GetComponent<InteractiveCloth>().enabled);
    Assert.NotNull(GameObject.Find("PauseScreen"));
    // Pausing while paused must not open a second pause screen.
    Program.ClickPause();
    Assert.Single(All<ResumeButton>());

    Program.ClickResume();
    Assert.Equal(1, Time.timeScale);
    Assert.True(GameObject.Find("GoalBackNet").GetComponent<InteractiveCloth>().enabled);
    Assert.Null(GameObject.Find("PauseScreen"));

    // Restart must keep the mode, reset the round and replace the ball.
    GameController.session = new Session("free");
    GameController.session.round = 2;
    Ball ball = Program.CurrentBall();
    Program.ClickPause();
    Program.ClickRestart();
    Assert.Equal(1, Time.timeScale);
    Assert.Equal("free", GameController.session.gameMode);
    Assert.Equal(0, GameController.session.round);
    Assert.NotSame(ball, Program.CurrentBall());

    Host.Frame(0);
    Program.ClickPause();
    Program.ClickExit();
    Assert.Equal("MainMenu", Application.loadedLevelName);

    Application.LoadLevel("Gameplay");
    Host.Frame(0);
    // With three misses the game is over, and pause leaves time running.
    GameController.session.missed = 3;
    Program.ClickPause();
    Assert.Equal(1, Time.timeScale);
  }

  // A store slot as BuyBall and EquipButton look it up: BuyBall at x, EquipButton and its check at x + 3.
  static BallSlot Slot(string ballId, int price, float x) {
    BallSlot slot = new GameObject(ballId).AddComponent<BallSlot>();
    slot.ballId = ballId;
    slot.price = price;
    // The price label is a direct child of the slot; EquipTogglesAnOwnedBall expects it to read
    // "250 pts".
    new GameObject("LabelPrice").AddComponent<exSpriteFont>().transform.parent = slot.transform;
    Button<BuyBall>("BuyBall", x, slot.transform);
    Transform equip = new GameObject("Equip").transform;
    equip.parent = slot.transform;
    Button<EquipButton>("EquipButton", x + 3, equip);
    // The check is a sibling of EquipButton under Equip, which is how the facts find it through
    // transform.parent.Find; its renderer.enabled shows whether the ball is equipped.
    GameObject check = GameObject.CreatePrimitive(PrimitiveType.Plane);
    check.name = "EquipCheck";
    check.transform.parent = equip;
    return slot;
  }

  /// <summary>
  /// Called before the slots are built and before the first frame.
  /// </summary>
  static void Store() { new GameObject("StoreController").AddComponent<StoreController>(); }

  [Fact]
  public void BuyBallPaysWithPointsOrShowsOneNoMoneyMessage() {
    GameObject message = new GameObject("Message");
    message.AddComponent<NoMoney>();
    // Registers the message object under this prefab path so the store can create it.
    Host.Prefab("Prefabs/NoMoneyMessage", message);
    Store();
    BallSlot slot = Slot("Red", 300, -3);
    Host.Frame(0);
    EquipButton equip = slot.GetComponentInChildren<EquipButton>();
    // The ball is not owned yet, so equipping is off after the first frame.
    Assert.False(equip.isEnabled);

    GameController.totalPoints = 100;
    Tap(-3);
    // Two taps while short of points must not stack a second message.
    Tap(-3);
    Assert.Single(All<NoMoney>());
    Host.Frame(0);
    // The message is still there after four seconds and gone after the fifth.
    Host.Frame(4);
    Assert.NotNull(GameObject.Find("NoMoneyMessage"));
    Host.Frame(1);
    Assert.Null(GameObject.Find("NoMoneyMessage"));
    Assert.Equal(100, GameController.totalPoints);

    GameController.totalPoints = 500;
    // 500 minus the price of 300 leaves 200; the ball then becomes owned, persisted and
    // equippable, and buying it is switched off.
    Tap(-3);
    Assert.Equal(200, GameController.totalPoints);
    Assert.Equal(new[] { Ball.DefaultBall, "Red" }, GameController.ownedBalls);
    Assert.Equal(new[] { Ball.DefaultBall, "Red" }, Prefs.GetStringList(Prefs.CurrentBallsKey));
    Assert.True(equip.isEnabled);
    Assert.True(equip.transform.parent.Find("EquipCheck").renderer.enabled);
    Assert.False(slot.GetComponentInChildren<BuyBall>().isEnabled);
    Assert.Equal("store/coin-sales/Red/1", GAUnity.hits.Last());
  }

  [Fact]
  public void EquipTogglesAnOwnedBallButNeverTheLastOne() {
    // Red is owned before the store starts, so its EquipButton is live.
    GameController.Buy("Red");
    Store();
    BallSlot red = Slot("Red", 250, -4);
    // Red's EquipButton sits at -4 + 3 = -1 and the default ball's at 2 + 3 = 5.
    Slot(Ball.DefaultBall, 0, 2);
    Host.Frame(0);
    Assert.Equal("250 pts", red.transform.Find("LabelPrice").GetComponent<exSpriteFont>().text);
    Renderer check = red.GetComponentInChildren<EquipButton>().transform.parent.Find("EquipCheck").renderer;
    Assert.False(check.enabled);

    Tap(-1);
    Assert.Equal(new[] { Ball.DefaultBall, "Red" }, GameController.currentBalls);
    Assert.True(check.enabled);
    Tap(-1);
    Assert.False(check.enabled);
    // The default ball is then the only current ball, so tapping it leaves it equipped.
    Tap(5);
    Assert.Equal(new[] { Ball.DefaultBall }, GameController.currentBalls);
  }

  [Fact]
  public void BuyWithMoneyPaysOnlyWhenBillingAnswersOk() {
    new GameObject("Billing").AddComponent<BillingHandler>();
    BuyWithMoney pack = Button<BuyWithMoney>("Pack", 0);
    pack.itemId = Id.Pack2;
    Host.Frame(0);
    // Prefs are cleared after the first frame, so IsStartedKey being true shows the tap itself
    // wrote it.
    PlayerPrefs.DeleteAll();
    Tap(0);
    Assert.Equal("unmanaged.goldpack2", BillingPlugin.product);
    Assert.Null(GameObject.Find("LoadingStore"));
    Assert.Equal(0, GameController.totalPoints);
    Assert.False(GameController.adsDisabled);
    Assert.True(Prefs.GetBool(Prefs.IsStartedKey));

    // OK is the answer for just one tap, then set back to cancelled so later taps pay nothing.
    BillingPlugin.answer = "RESULT_OK";
    Tap(0);
    BillingPlugin.answer = "RESULT_USER_CANCELED";
    Assert.Equal(7000, GameController.totalPoints);
    Assert.Equal(7000, Prefs.GetInt(Prefs.TotalPointsKey));
    Assert.True(GameController.adsDisabled);
    Assert.Equal("store/money-sales/pack2/1", GAUnity.hits.Last());

    // In the editor the tap shows the LoadingStore object.
    Application.isEditor = true;
    Tap(0);
    Assert.NotNull(GameObject.Find("LoadingStore"));
  }

  [Fact]
  public void FirstRunOwnsTheDefaultBallAndTheNextStartReadsBackWhatWasPersisted() {
    Assert.Equal(new[] { Ball.DefaultBall }, GameController.ownedBalls);
    Assert.Equal(new[] { Ball.DefaultBall }, GameController.currentBalls);
    GameController.totalPoints = 1234;
    GameController.Buy("Red");
    GameController.currentBalls.Add("Red");
    GameController.adsDisabled = true;
    GameController.rateStatus = 1;
    GameController.Persist();

    // Nulling the statics proves Program.Start reloads them; Host.Reset runs without
    // PlayerPrefs.DeleteAll, so the persisted prefs survive.
    GameController.ownedBalls = GameController.currentBalls = null;
    GameController.totalPoints = GameController.rateStatus = 0;
    GameController.adsDisabled = false;
    Host.Reset();
    Program.Start();
    Assert.Equal(1234, GameController.totalPoints);
    Assert.Equal(new[] { Ball.DefaultBall, "Red" }, GameController.ownedBalls);
    Assert.Equal(new[] { Ball.DefaultBall, "Red" }, GameController.currentBalls);
    Assert.True(GameController.adsDisabled);
    Assert.Equal(1, GameController.rateStatus);

    Assert.False(Prefs.GetBool("missing"));
    // A missing list reads back as one empty entry, not an empty array.
    Assert.Equal(new[] { "" }, Prefs.GetStringList("missing"));
  }

  [Fact]
  public void AdShowsAtStartUnlessDisabledAndNeverInTheEditor() {
    Assert.True(UnityAdmob.isShowing);
    AdMobController.HideAd();
    Assert.False(UnityAdmob.isShowing);
    // In the editor ShowAd must not show the ad.
    Application.isEditor = true;
    AdMobController.ShowAd();
    Assert.False(UnityAdmob.isShowing);

    // Persisting adsDisabled means the next start must not show the ad.
    GameController.adsDisabled = true;
    GameController.Persist();
    Host.Reset();
    Program.Start();
    Assert.False(UnityAdmob.isShowing);
  }

  [Fact]
  public void AnalyticsTrackerStartsAtStartAndReceivesPageViews() {
    Assert.Equal("YOUR_ANALYTICS_TRACKER_ID", GAUnity.trackerId);
    // The Credits object's first frame records a page view ending in "/credits".
    new GameObject("Credits").AddComponent<Credits>();
    Host.Frame(0);
    Assert.EndsWith("/credits", GAUnity.hits.Last());
  }

  // Serves the paths of files on loopback; any other path answers 404. Returns the base address.
  static string Serve(Dictionary<string, string> files) {
    // Port 0 lets the system pick a free port; the probe is read and stopped so the HttpListener
    // can bind that port.
    TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
    probe.Start();
    string address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
    probe.Stop();
    HttpListener http = new HttpListener();
    http.Prefixes.Add(address + "/");
    http.Start();
    // A background thread does not keep the test process alive; it answers one request at a time,
    // forever.
    new Thread(() => {
      while (true) {
        HttpListenerContext context = http.GetContext();
        string body;
        // The lookup uses the path alone, so "/android.json" matches whatever the host and port.
        if (files.TryGetValue(context.Request.Url.AbsolutePath, out body))
          context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(body));
        else
          context.Response.StatusCode = 404;
        // Closing sends the response; a 404 goes out with an empty body.
        context.Response.Close();
      }
    }) { IsBackground = true }.Start();
    return address;
  }

  static MoreGames MoreGames(string url) {
    MoreGames more = new GameObject("MoreGames").AddComponent<MoreGames>();
    more.moreGamesJsonUrl = url;
    more.marginTop = 1;
    more.spaceBetween = 2;
    more.fixedZ = 3;
    // Only two ads may be laid out, whatever the list holds.
    more.maxAds = 2;
    more.adScaleToUnitaryCube = new Vector3(4, 1, 1);
    more.defaultMaterial = new Material();
    more.loadingLabel = GameObject.CreatePrimitive(PrimitiveType.Plane);
    return more;
  }

  /// <summary>
  /// Up to 500 rounds of a 10 ms sleep and a 0.01-second frame, about five seconds; it returns
  /// early but never fails, leaving a timeout to the assertions that follow.
  /// </summary>
  static void FramesUntil(System.Func<bool> done) {
    for (int i = 0; i < 500 && !done(); i++) {
      Thread.Sleep(10);
      Host.Frame(0.01f);
    }
  }

  [Fact]
  public void MoreGamesLaysOutASlotAGameThatShowsItsBannerAndOpensItsStore() {
    Dictionary<string, string> files = new Dictionary<string, string>();
    string url = Serve(files);
    // Each banner points back at this server, as url + "/1.png"; only 1.png is served.
    string games = string.Join(",", new[] { 1, 2, 3 }.Select(i =>
      "{\"name\":\"Game " + i + "\",\"store_url\":\"market://game" + i + "\",\"banner\":\"" + url + "/" + i + ".png\"}"));
    files["/android.json"] = "{\"games\":[" + games + "]}";
    files["/1.png"] = "banner 1";
    MoreGames more = MoreGames(url);
    // Waits until both slots exist and each has a material, loaded or default.
    FramesUntil(() => All<GameSlot>().Length == 2 && All<GameSlot>().All(s => s.renderer.material != null));

    GameSlot[] slots = All<GameSlot>();
    Assert.Equal(2, slots.Length);
    Assert.False(more.loadingLabel.renderer.enabled);
    // Three games are listed but maxAds allows two; they stack at y 4 then 2, take z from fixedZ
    // and x scale from adScaleToUnitaryCube.
    Assert.Equal(new[] { 4f, 2f }, slots.Select(s => s.transform.position.y));
    Assert.Equal(3, slots[1].transform.position.z);
    Assert.Equal(4, slots[0].transform.localScale.x);
    Material banner = slots[0].renderer.material;
    // The loaded banner gets its own material, leaving the default one's texture untouched; the
    // second slot, whose banner 404s, keeps the default.
    Assert.NotSame(more.defaultMaterial, banner);
    Assert.Null(more.defaultMaterial.mainTexture);
    Assert.Equal("banner 1", Encoding.UTF8.GetString(((Texture2D)banner.mainTexture).bytes));
    Assert.Same(more.defaultMaterial, slots[1].renderer.material);
    // Tapping a slot opens its store URL, records a more-games page view and hides the ad.
    slots[0].SendMessage("OnMouseUpAsButton");
    Assert.Equal("market://game1", Application.openedURL);
    Assert.EndsWith("/more-games", GAUnity.hits.Last());
    Assert.False(UnityAdmob.isShowing);
  }

  [Fact]
  public void MoreGamesKeepsTheLoadingLabelWhenTheListFailsOrNeverComes() {
    Debug.lastError = null;
    // An empty file table makes the list request answer 404, which must be logged.
    MoreGames failed = MoreGames(Serve(new Dictionary<string, string>()));
    FramesUntil(() => Debug.lastError != null);
    Assert.Contains("404", Debug.lastError);

    // This listener is started but never accepts, so the request connects and gets no reply.
    TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
    silent.Start();
    Debug.lastError = null;
    MoreGames waiting = MoreGames("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port);
    // Nine seconds of frames log nothing; the tenth second brings the failure message.
    for (int i = 0; i < 9; i++) Host.Frame(1);
    Assert.Null(Debug.lastError);
    Host.Frame(1);
    Assert.StartsWith("Fail Fetching More Games List!", Debug.lastError);
    Assert.True(failed.loadingLabel.renderer.enabled);
    Assert.True(waiting.loadingLabel.renderer.enabled);
    Assert.Empty(All<GameSlot>());
    silent.Stop();

    // Escape still leaves the screen while the list has failed or timed out.
    GameController.scenesStack.Push("MainMenu");
    Host.Press(KeyCode.Escape);
    Host.Frame(0);
    Assert.Equal("MainMenu", Application.loadedLevelName);
  }

  [Fact]
  public void OpenFeintControllerLivesOnceAndReachesTheFacadeOnlyWhenAllowed() {
    OpenFeintFacade facade = OpenFeintController.openFeint;
    // A second controller removes itself at once.
    new GameObject("Second").AddComponent<OpenFeintController>();
    Assert.Null(GameObject.Find("Second"));
    Application.LoadLevel("Gameplay");
    Host.Frame(0);
    // The facade survives a level load.
    Assert.Same(facade, OpenFeintController.openFeint);
    OpenFeintController.Init();
    Assert.Equal(1, facade.inits);

    Button<OpenFeintButton>("OpenFeint", 0);
    Host.Frame(0);
    Tap(0);
    Assert.Equal("dashboard", facade.openDashboard);
    OpenFeintController.ViewLeaderboard(OpenFeintController.FreeLeaderboard);
    Assert.Equal(OpenFeintController.FreeLeaderboard, facade.openDashboard);
    OpenFeintController.UnlockAchievement(7);
    OpenFeintController.ReportScore(50, "board");

    // In the editor achievements, scores and the dashboard must not reach the facade.
    Application.isEditor = true;
    OpenFeintController.UnlockAchievement(8);
    OpenFeintController.ReportScore(60, "board");
    OpenFeintController.ViewDashboard();
    Assert.Equal(new[] { 7 }, facade.achievements);
    Assert.Equal(50, facade.scores["board"]);
    Assert.Equal(OpenFeintController.FreeLeaderboard, facade.openDashboard);

    Application.isEditor = false;
    // A new facade has inits 0, so isInitialized and isUserLoggedIn are false and the score is not
    // submitted.
    OpenFeintController.openFeint = new OpenFeintFacade();
    OpenFeintController.ReportScore(70, "board");
    Assert.Empty(OpenFeintController.openFeint.scores);
  }

  [Fact]
  public void RateButtonMarksRatedAndALaterRateBoardRemovesItself() {
    // A board created before rating must stay.
    new GameObject("Before").AddComponent<RateBoard>();
    Button<RateButton>("Rate", 0);
    Host.Frame(0);
    Tap(0);
    Assert.Equal(1, GameController.rateStatus);
    Assert.EndsWith("/game-over/rate", GAUnity.hits.Last());
    Assert.StartsWith("market://details?id=", Application.openedURL);
    new GameObject("After").AddComponent<RateBoard>();
    Host.Frame(0);
    // Once rateStatus is 1, a new board removes itself on its first frame.
    Assert.Null(GameObject.Find("After"));
    Assert.NotNull(GameObject.Find("Before"));
  }

  [Fact]
  public void ShareGoesToTheChosenNetworkOnly() {
    GameController.session.score = 300;
    Share share = Button<Share>("Share", 0);
    Host.Frame(0);
    int tweets = Twitter.posts.Count, messages = Facebook.posts.Count;
    // Each network gets one tap; mail must add to neither Twitter nor Facebook.
    foreach (string network in new[] { "twitter", "facebook", "mail" }) {
      share.network = network;
      Tap(0);
    }
    Assert.Equal(tweets + 1, Twitter.posts.Count);
    Assert.Equal(messages + 1, Facebook.posts.Count);
    Assert.Contains("300", Twitter.posts.Last());
    Assert.Contains("300", Facebook.posts.Last());
  }

  [Fact]
  public void CrowdJumpShakesEveryChildAfterHalfASecondAndPutsItBack() {
    Crowds crowds = new GameObject("Crowds").AddComponent<Crowds>();
    Transform[] fans = { new GameObject("Fan").transform, new GameObject("Fan").transform };
    foreach (Transform fan in fans) fan.parent = crowds.transform;
    crowds.StartCoroutine(crowds.Jump());
    // Nothing moves in the first quarter second.
    Host.Frame(0.25f);
    Assert.All(fans, fan => Assert.Equal(0, fan.position.y));
    Host.Frame(0.25f);
    Host.Frame(1);
    // Half a second plus a frame later both fans are off their start height.
    Assert.All(fans, fan => Assert.NotEqual(0, fan.position.y));
    Host.Frame(1);
    // The shake ends at its start, since iTween's offset is scaled by 1 - done and is zero when
    // done reaches 1.
    Assert.All(fans, fan => Assert.Equal(0, fan.position.y));
  }

  [Fact]
  public void PointsAlertShowsThePointsGrowsAndRemovesItself() {
    GameObject alert = new GameObject("Alert");
    alert.AddComponent<exSpriteFont>();
    alert.AddComponent<PointsAlert>().points = 40;
    Host.Frame(0);
    Assert.Equal("+40", alert.GetComponent<exSpriteFont>().text);
    // The scale reaches 1.4 by half a second and 1.8 by one second, when the alert is gone.
    Host.Frame(0.5f);
    Assert.Equal(1.4f, alert.transform.localScale.x, 3);
    Assert.NotNull(GameObject.Find("Alert"));
    Host.Frame(0.5f);
    Assert.Equal(1.8f, alert.transform.localScale.y, 3);
    Assert.Null(GameObject.Find("Alert"));
  }

  [Fact]
  public void BoardsMoveOnAnIPadOnly() {
    Boards left = new GameObject("Left").AddComponent<Boards>();
    left.side = "left";
    Boards right = new GameObject("Right").AddComponent<Boards>();
    right.side = "right";
    // The model is static, so it is reset after the two frames to keep later facts off an iPad.
    iPhoneSettings.model = "iPad2,1";
    Host.Frame(0);
    iPhoneSettings.model = "Android";
    Boards other = new GameObject("Other").AddComponent<Boards>();
    other.side = "left";
    Host.Frame(0);
    iPhoneSettings.model = "";
    // On the iPad the left board goes to x 50 and the right to -18; one started under Android
    // stays at 0.
    Assert.Equal(new[] { 50f, -18f, 0f }, new[] { left, right, other }.Select(b => b.transform.position.x));
  }

  [Fact]
  public void GameCenterButtonRemovesItself() {
    new GameObject("GameCenter").AddComponent<GameCenterButton>();
    // It is gone at once, without a frame.
    Assert.Null(GameObject.Find("GameCenter"));
  }

  [Fact]
  public void MoveToFingerGoesToTheTouchAtItsOwnDepth() {
    GameObject follower = new GameObject("Follower");
    follower.transform.position = new Vector3(0, 0, 5);
    follower.AddComponent<MoveToFinger>();
    // 160 pixels right and 80 below the centre; at 80 pixels a unit that is x 2, y -1, and z stays
    // at the follower's 5.
    FingerGestures.FingerDown(0, new Vector2(Screen.width / 2 + 160, Screen.height / 2 - 80));
    Vector3 p = follower.transform.position;
    Assert.Equal(new[] { 2f, -1f, 5f }, new[] { p.x, p.y, p.z });
  }

  /// <summary>
  /// Records which gesture messages reach its object.
  /// </summary>
  class Receiver : MonoBehaviour {
    public List<string> received = new List<string>();
    void OnTap() { received.Add("OnTap"); }
    void OnLongPress() { received.Add("OnLongPress"); }
  }

  [Fact]
  public void ToolboxGesturesRaiseTheirEventAndSendTheirMessage() {
    GameObject g = new GameObject("Toolbox");
    Receiver receiver = g.AddComponent<Receiver>();
    TBTap tap = g.AddComponent<TBTap>();
    tap.tapCount = 2;
    TBLongPress press = g.AddComponent<TBLongPress>();
    List<TBComponent> raised = new List<TBComponent>();
    tap.OnTap += raised.Add;
    press.OnLongPress += raised.Add;

    // With tapCount 2 a single tap returns false and raises nothing; a double tap returns true and
    // records its finger.
    Assert.False(tap.RaiseTap(0, new Vector2(1, 2), 1));
    Assert.Empty(raised);
    Assert.True(tap.RaiseTap(1, new Vector2(1, 2), 2));
    Assert.Equal(1, tap.FingerIndex);
    Assert.True(press.RaiseLongPress(0, new Vector2(3, 4)));
    Assert.Equal(3, press.FingerPos.x);
    Assert.Equal(new TBComponent[] { tap, press }, raised);
    // Each gesture both raises its C# event, in call order, and sends its message to the object's
    // components.
    Assert.Equal(new[] { "OnTap", "OnLongPress" }, receiver.received);
  }
}
