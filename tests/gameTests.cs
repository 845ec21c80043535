using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class gameTests
{
    public gameTests()
    {
        lightBulb.first = true; //a new player process starts with the scripts' statics as compiled
        player.start();
    }

    static T find<T>(string name) => SceneManager.objects.Find(o => o.name == name).GetComponent<T>();

    [Fact]
    public void mainMenuPlaysMusicAndPlayOpensTheGame()
    {
        AudioSource music = find<AudioSource>("mainMenuBGM");
        Assert.True(music.isPlaying);
        player.command("click playBtn");
        Assert.False(music.isPlaying);
        Assert.Equal(1, SceneManager.current);
    }
}
