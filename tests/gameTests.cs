using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

//the engine's state is shared: the tests of this one class run one at a time
public class gameTests
{
    /// <summary>
    /// xUnit creates a new instance for every test, so each one begins at scene 0 with PlayerPrefs
    /// empty and the quit flag cleared.
    /// </summary>
    public gameTests()
    {
        lightBulb.first = true; //a new player process starts with the scripts' statics as compiled
        player.start();
    }

    static void play(params string[] commands)
    {
        // Each command ends with one frame, so a click's effects, and any scene load it asks for,
        // are in place before the next command runs.
        foreach (string command in commands) player.command(command);
    }

    /// <summary>
    /// This searches every object in the scene list, inactive ones too, which lets tests look at
    /// the hidden game-over backgrounds.
    /// </summary>
    static T find<T>(string name) => SceneManager.objects.Find(o => o.name == name).GetComponent<T>();
    /// <summary>
    /// A SpriteRenderer is tried first and an Image second: BGControl and the menu buttons carry
    /// only an Image.
    /// </summary>
    static string sprite(string name) => (find<SpriteRenderer>(name)?.sprite ?? find<Image>(name).sprite).name;
    static gameLogic logic => GameObject.FindWithTag("gameLogic").GetComponent<gameLogic>();
    /// <summary>
    /// This goes through logic.lightBulb at call time, so it names whichever bulb the logic holds
    /// at that moment.
    /// </summary>
    static lightBulb bulb => logic.lightBulb.GetComponent<lightBulb>();

    static void incident(int randomEvent) //the game is started and the chosen incident comes a day later
    {
        play("click playBtn", "click lightSwitch");
        logic.randomNumber = 1;
        logic.randomEvent = randomEvent;
        // "wait 1.2" rounds to 60 frames of 0.02 s, and the command adds one more frame, so 61
        // frames pass in all.
        play("wait 1.2");
    }

    static void assertLightBackOn() //the clock runs again and the reaction is scored
    {
        Assert.Equal("lightON", sprite("lightBulb"));
        Assert.True(logic.countDay);
        Assert.Equal("000000100", logic.playerScoreText.text); //a reaction of a few frames
    }

    [Fact]
    public void mainMenuPlaysMusicPlayOpensTheGameExitQuits()
    {
        AudioSource music = find<AudioSource>("mainMenuBGM");
        Assert.True(music.isPlaying);
        play("click playBtn");
        Assert.False(music.isPlaying);
        Assert.Equal(1, SceneManager.current);

        // A fresh start is needed to get back to the menu, since the first click has already left
        // it.
        player.start();
        music = find<AudioSource>("mainMenuBGM");
        play("click exitBtn");
        Assert.False(music.isPlaying);
        Assert.True(Application.quit);
    }

    [Fact]
    public void menuButtonsFollowTheCursor()
    {
        play("hover playBtn");
        Assert.Equal("mainMenuBtnHover", sprite("playBtn"));
        play("leave playBtn");
        Assert.Equal("mainMenuBtnActive", sprite("playBtn"));
    }

    [Fact]
    public void theFirstSwitchLightsTheRoomAndStartsTheClock()
    {
        play("click playBtn", "click lightSwitch");
        logic.randomNumber = 5;
        // "wait 2" runs 100 frames plus the closing one.
        play("wait 2");
        Assert.Equal("lightSwitchON", sprite("lightSwitch"));
        Assert.Equal("lightON", sprite("lightBulb"));
        Assert.Equal("storageLight", sprite("BGControl"));
        Assert.True(find<SpriteRenderer>("LightVFX").enabled);
        Assert.Equal("3", logic.dayslengthText.text);
    }

    [Fact]
    public void aBrokenBulbSparksUntilTheSwitchIsOff()
    {
        incident(9);
        Assert.Equal("lightOFF", sprite("lightBulb"));
        Assert.Equal("storageDark", sprite("BGControl"));
        Assert.True(logic.sparksVFX.activeInHierarchy);
        Assert.True(logic.electricitySoundFX.isPlaying);
        Assert.False(logic.countDay);

        play("click lightSwitch");
        Assert.False(bulb.isDangerous);
        Assert.False(logic.sparksVFX.activeInHierarchy);
        Assert.False(logic.electricitySoundFX.isPlaying);
    }

    [Fact]
    public void aBrokenBulbIsReplaced()
    {
        incident(9);
        GameObject broken = logic.lightBulb;
        play("click lightSwitch", "click lightBulb", "touch lightBulb bin");
        Assert.DoesNotContain(broken, SceneManager.objects);
        play("hover addLightBTN");
        Assert.Equal("buttonHover", sprite("addLightBTN"));
        play("leave addLightBTN");
        Assert.Equal("buttonClickable", sprite("addLightBTN"));

        play("click addLightBTN", "click lightBulb");
        Assert.True(bulb.isBeingHeld);
        play("touch lightBulb lightSocket", "click lightSwitch");
        assertLightBackOn();
    }

    [Fact]
    public void aFallenBulbIsPutBack()
    {
        incident(1);
        Assert.False(logic.lightSwitch.GetComponent<lightSwitch>().isSocketed);
        Assert.True(logic.sparksVFXFell.activeInHierarchy);

        play("click lightBulb", "touch lightBulb lightSocket");
        assertLightBackOn();
    }

    [Fact]
    public void theGameEndsByElectricityOrALostBulb()
    {
        incident(9);
        play("click lightBulb");
        Assert.Equal(2, SceneManager.current);
        Assert.True(find<Image>("deadByElectricityBG").gameObject.activeInHierarchy);
        Assert.True(find<AudioSource>("deadByElectricity").isPlaying);
        Assert.Equal("2", find<Text>("dayLength").text);
        Assert.Equal("0", find<Text>("finalScore").text);

        // The player restarts so the second ending is reached from a new game instead of from the
        // game-over scene.
        player.start();
        // This touch happens with no incident set up, using the bulb still in its socket.
        play("click playBtn", "touch lightBulb gameOver");
        Assert.Equal(2, SceneManager.current);
        Assert.True(find<Image>("lightBrokenBG").gameObject.activeInHierarchy);
        Assert.False(find<Image>("deadByElectricityBG").gameObject.activeInHierarchy);
    }

    [Fact]
    public void gameOverButtonsRetryGoToTheMenuAndExit()
    {
        play("click playBtn", "touch lightBulb gameOver", "click retryBtn");
        Assert.Equal(1, SceneManager.current);
        Assert.True(find<Rigidbody2D>("lightBulb").isKinematic);
        Assert.True(logic.lightSwitch.GetComponent<lightSwitch>().isSocketed);

        play("touch lightBulb gameOver", "click mainMenuBtn");
        Assert.Equal(0, SceneManager.current);
        play("click playBtn", "touch lightBulb gameOver", "click exitBtn");
        Assert.True(Application.quit);
    }

    [Fact]
    public void theScoreAddsWhatIsLeftOfAHundredSeconds()
    {
        play("click playBtn", "click lightSwitch");
        // A reaction time of 150, over a hundred, adds nothing and leaves the score text empty.
        logic.reactionTime = 150;
        logic.calculateScore();
        Assert.Equal(0, logic.gameScore);
        Assert.Equal("", logic.playerScoreText.text);

        // With 40 the score gains 100 − 40 = 60, shown padded to nine digits, and the reaction
        // time is reset to 0.
        logic.reactionTime = 40;
        logic.calculateScore();
        Assert.Equal(60, logic.gameScore);
        Assert.Equal("000000060", logic.playerScoreText.text);
        Assert.Equal(0, logic.reactionTime);
    }

    [Fact]
    public void clicksThatAreNotAllowedDoNothing()
    {
        // Each click gets its own frame, so this checks that each click on its own is refused
        // while the light is simply on.
        play("click playBtn", "click lightSwitch", "click lightBulb", "click addLightBTN");
        Assert.False(bulb.isBeingHeld); //the bulb in the socket is not clickable
        Assert.Single(SceneManager.objects, o => o.name == "lightBulb"); //addLightBTN is not allowed yet

        logic.randomNumber = 1;
        logic.randomEvent = 9;
        // Switching off and picking up the broken bulb are allowed, but putting it in the socket
        // is not.
        play("wait 1.2", "click lightSwitch", "click lightBulb", "touch lightBulb lightSocket");
        Assert.False(logic.lightSwitch.GetComponent<lightSwitch>().isSocketed); //a broken bulb stays out of the socket
        Assert.True(bulb.isBeingHeld);
    }
}
