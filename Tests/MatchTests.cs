/*
 * Checks the match flow in the Arena: animals removed by the DeathZone, winning and losing, pause
 * and resume, restart, quitting to the menu and ending play. It also checks that a second
 * GameManager, DeathZone or CharacterLoader never replaces the first. Commands go through Play as
 * typed. A removed object is checked by comparing it with null, which holds after the frame that
 * destroys it.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MatchTests
{
    /// <summary>
    /// Menu is found anew on every use, so after a restart it is the new scene's Menu.
    /// </summary>
    static Menu Menu => Host.Get<Menu>("Menu");

    [Fact]
    public void AFallingAnimalIsDestroyedWithParticleAndSoundAndLeavesTheGame()
    {
        Host.Arena();
        GameObject enemy = Host.Find("Enemy1");
        Vector3 at = enemy.transform.position;

        Play.Run("enter Enemy1 DeathZone");
        // The particle must be moved to the animal's position at the moment the animal enters.
        Assert.Equal(at, Host.Find("DeathParticle").transform.position);
        Assert.True(Host.Get<ParticleSystem>("DeathParticle").isPlaying);
        Assert.True(Host.Get<AudioSource>("DeathSound").isPlaying);
        // Destruction happens at the end of a frame, so one frame runs before the checks.
        Host.Wait(0.02f);
        Assert.True(enemy == null);
        Assert.DoesNotContain(enemy, GameManager.Instance.AnimalList);
    }

    [Fact]
    public void HittingASolidDeathZoneRemovesTheAnimalAndItsAI()
    {
        Host.Arena();
        GameObject enemy = Host.Find("Enemy2");

        // This is a solid contact, not a trigger: the animal must leave the game list and lose its
        // AI while the object itself stays.
        Play.Run("hit Enemy2 DeathZone 0 1");
        Host.Wait(0.02f);
        Assert.DoesNotContain(enemy, GameManager.Instance.AnimalList);
        Assert.True(enemy != null && enemy.GetComponent<AnimalAI>() == null);
    }

    [Fact]
    public void TheGameIsWonOnlyWhenEveryEnemyHasFallen()
    {
        Host.Arena();
        Play.Run("enter Enemy1 DeathZone");
        Play.Run("enter Enemy2 DeathZone");
        Assert.False(Menu.winMenu.activeSelf);

        Play.Run("enter Enemy3 DeathZone");
        Assert.True(Menu.winMenu.activeSelf);
        Assert.False(Menu.pauseButton.activeSelf);
        Assert.Equal("win", Host.Get<AudioSource>("Menu").clip.name);
        Assert.True(Host.Get<AudioSource>("Menu").isPlaying);
        // Winning must stop the game clock.
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TheGameIsLostWhenThePlayerFallsAndNeverWonAfter()
    {
        Host.Arena();
        // The listener is switched off first, so the check below shows that losing turns it back
        // on.
        Menu.cameraAudioListener.enabled = false;

        Play.Run("enter Player DeathZone");
        Assert.True(Menu.loseMenu.activeSelf);
        Assert.False(Menu.pauseButton.activeSelf);
        Assert.Equal("lose", Host.Get<AudioSource>("Menu").clip.name);
        Assert.True(Menu.cameraAudioListener.enabled);
        // Losing must leave time running, and all three enemies falling afterwards must still
        // bring no win menu.
        Assert.Equal(1, Time.timeScale);

        Host.Wait(0.02f);
        Play.Run("enter Enemy1 DeathZone");
        Play.Run("enter Enemy2 DeathZone");
        Play.Run("enter Enemy3 DeathZone");
        Assert.False(Menu.winMenu.activeSelf);
    }

    [Fact]
    public void PauseStopsTheGameAndResumeUndoesIt()
    {
        Host.Arena();
        Transform player = Host.Find("Player").transform;
        Play.Run("move 1 0");
        Host.Wait(0.5f);

        Play.Run("click Menu Pause");
        Vector3 at = player.position;
        // Frames still run while paused, but at time scale 0 they add no movement.
        Host.Wait(1);
        Assert.Equal(at, player.position);
        Assert.True(Menu.pauseMenu.activeSelf);
        Assert.False(Menu.pauseButton.activeSelf || Menu.cameraAudioListener.enabled);
        Assert.Equal(0, Time.timeScale);

        Play.Run("click Menu Resume");
        Host.Wait(0.1f);
        Assert.True(player.position.x > at.x);
        Assert.False(Menu.pauseMenu.activeSelf);
        Assert.True(Menu.pauseButton.activeSelf && Menu.cameraAudioListener.enabled);
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData("click Menu Pause")]
    [InlineData("enter Enemy1 DeathZone", "enter Enemy2 DeathZone", "enter Enemy3 DeathZone")]
    public void RestartFromAFrozenGameStartsAfreshUnfrozen(params string[] freeze)
    {
        Host.Arena();
        GameManager manager = GameManager.Instance;
        DeathZone deathZone = DeathZone.Instance;
        foreach (string command in freeze)
        {
            Play.Run(command);
        }
        Assert.Equal(0, Time.timeScale);

        Play.Run("click Menu Restart");
        Host.Wait(0.1f);
        Assert.Equal(1, Time.timeScale);
        // The old singletons must be destroyed, and the rebuilt scene's must be the new Instances,
        // with the player and three enemies listed again.
        Assert.True(manager == null && deathZone == null);
        Assert.Same(Host.Get<GameManager>("GameManager"), GameManager.Instance);
        Assert.Same(Host.Get<DeathZone>("DeathZone"), DeathZone.Instance);
        Assert.Equal(4, GameManager.Instance.AnimalList.Count);
        Assert.False(Menu.winMenu.activeSelf || Menu.pauseMenu.activeSelf);
    }

    [Fact]
    public void QuitGoesToTheMainMenuAndExitGameEndsPlay()
    {
        Host.Arena();
        Play.Run("click Menu Quit");
        Host.Wait(0.02f);
        Assert.Equal("MAIN MENU", SceneManager.GetActiveScene().name);

        TextReader input = System.Console.In;
        // Main reads the ExitGame click and play ends; the show line is never read, so nothing is
        // printed.
        System.Console.SetIn(new StringReader("click Menu ExitGame\nshow\n"));
        string log = Host.Log(Play.Main);
        System.Console.SetIn(input);
        Assert.False(Engine.Playing);
        Assert.Equal("", log);
    }

    [Fact]
    public void ASecondGameManagerDeathZoneOrCharacterLoaderDoesNotReplaceTheFirst()
    {
        Host.Arena();
        GameManager manager = GameManager.Instance;
        DeathZone deathZone = DeathZone.Instance;
        CharacterLoader loader = CharacterLoader.Instance;

        // The second GameManager and CharacterLoader share one object. After a frame, the extra
        // DeathZone's object must be gone, while Second keeps its object but loses its
        // GameManager.
        GameObject second = new GameObject("Second");
        second.AddComponent<GameManager>();
        second.AddComponent<CharacterLoader>();
        GameObject secondDeathZone = new GameObject("SecondDeathZone");
        secondDeathZone.AddComponent<DeathZone>();
        Host.Wait(0.02f);

        Assert.Same(manager, GameManager.Instance);
        Assert.Same(deathZone, DeathZone.Instance);
        Assert.Same(loader, CharacterLoader.Instance);
        Assert.True(secondDeathZone == null && second.GetComponent<GameManager>() == null);
        // The animal list must still hold four: the player and three enemies.
        Assert.Equal(4, GameManager.Instance.AnimalList.Count);
    }
}
