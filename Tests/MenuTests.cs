/*
 * Checks MAIN MENU: the launched animals, the rising credits and the character selector. It also
 * checks that loaded models are carried into the Arena, that a warning appears when none were
 * loaded, and which scene index LoadScene accepts. Most tests start with Play.Start, which loads
 * MAIN MENU as build index 0.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuAnimalsLaunchAlongTheirRotationAndSoundWhenHit()
    {
        Play.Start();
        Host.Wait(0.02f);
        foreach (string name in new[] { "Launched1", "Launched2", "Launched3" })
        {
            Rigidbody body = Host.Get<Rigidbody>(name);
            // The launch direction is the normalized x, y and z of the rotation quaternion, and
            // the velocity must lie along it.
            Vector3 along = new Vector3(body.rotation.x, body.rotation.y, body.rotation.z).normalized;
            float thrust = body.velocity.magnitude;
            // The speed must lie between half and one and a half times the velocity field, and
            // each spin component between 0 and 1.
            Assert.InRange(thrust / Host.Field<float>(Host.Get<RandomLaunch>(name), "velocity"), 0.5f, 1.5f);
            Assert.True((body.velocity - along * thrust).magnitude < 1e-3f);
            Assert.All(new[] { body.angularVelocity.x, body.angularVelocity.y, body.angularVelocity.z }, spin => Assert.InRange(spin, 0f, 1f));
        }

        Play.Run("hit Launched1 Camera 0 1");
        Assert.True(Host.Get<AudioSource>("Launched1").isPlaying);
        Assert.False(Host.Get<AudioSource>("Launched2").isPlaying);
    }

    [Fact]
    public void CreditsRiseAtTheirSpeed()
    {
        Play.Start();
        Host.Wait(1);
        // Credits start at the origin, so after one second the height must equal the speed: 20
        // with the scene's value.
        Assert.Equal(Host.Field<float>(Host.Get<creditsScroll>("Credits"), "speed"), Host.Find("Credits").transform.position.y, 3);
    }

    [Fact]
    public void CharacterSelectGathersItsButtonsAndAClickLogs()
    {
        Play.Start();
        // A frame runs before the click so the menu objects have had Start; the click must print
        // only "clicked".
        string log = Host.Log(() => { Host.Wait(0.02f); Play.Run("click Selector1 OnClick"); });
        Assert.Equal(3, Host.Field<List<GameObject>>(Host.Get<CharacterSelectMenu>("CharacterSelectMenu"), "characterButtons").Count);
        Assert.Equal("clicked", log.Trim());
    }

    [Fact]
    public void LoadedModelsSurviveIntoTheArenaAndGoUnderTheAnimals()
    {
        Play.Start();
        CharacterLoader loader = CharacterLoader.Instance;
        Play.Run("click Menu LoadScene 1");
        Host.Wait(0.1f);

        Assert.True(loader != null && loader == CharacterLoader.Instance);
        // Single demands exactly one model under each animal. The player's model must be a clone
        // of the first loaded character and stay on Default. The enemies' models must be three
        // distinct ones, none named like the player's, on the Animal layer.
        Transform playerModel = Host.Find("Player").transform.Cast<Transform>().Single();
        Assert.Equal(loader.Characters[0].name + "(Clone)", playerModel.gameObject.name);
        Assert.Equal(LayerMask.NameToLayer("Default"), playerModel.gameObject.layer);
        GameObject[] enemyModels = new[] { "Enemy1", "Enemy2", "Enemy3" }
            .Select(name => Host.Find(name).transform.Cast<Transform>().Single().gameObject).ToArray();
        Assert.All(enemyModels, model => Assert.Equal(LayerMask.NameToLayer("Animal"), model.layer));
        Assert.Equal(3, enemyModels.Select(model => model.name).Distinct().Count());
        Assert.DoesNotContain(playerModel.gameObject.name, enemyModels.Select(model => model.name));
    }

    [Fact]
    public void AnArenaWithoutLoadedModelsPlacesNoneAndWarns()
    {
        // Only the Arena is passed to Engine.Start, so it loads as scene 0 with no CharacterLoader
        // carried over from a menu.
        string log = Host.Log(() => { Engine.Start(Scenes.BuildSettings[1]); Host.Wait(0.02f); });
        Assert.Contains("not enough custom models for all characters", log);
        Assert.Empty(Host.Find("Player").transform.Cast<Transform>());
    }

    [Fact]
    public void LoadSceneStartsTheArenaUnfrozenButIgnoresTheMenuIndex()
    {
        Play.Start();
        // Time is frozen first. LoadScene 0 must leave the menu and the freeze in place, while
        // LoadScene 1 must open the Arena with time back at 1.
        Time.timeScale = 0;
        Play.Run("click Menu LoadScene 0");
        Host.Wait(0.02f);
        Assert.Equal("MAIN MENU", SceneManager.GetActiveScene().name);
        Assert.Equal(0, Time.timeScale);

        Play.Run("click Menu LoadScene 1");
        Host.Wait(0.02f);
        Assert.Equal("Arena", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
    }
}
