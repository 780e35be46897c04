/*
 * Loads the scenes of Program.Scenes, plays them frame by frame through PlayerLoop and checks what
 * the scripts do by reading positions, velocities, animator flags and the scene list. Load resets
 * the shared static scene for each test, but Time.time is never reset, so it keeps growing across
 * tests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static UnityEngine.Object;

public class GameTests
{
    /// <summary>
    /// Counts clones only: the Bala template is off the scene, and Instantiate names each copy
    /// "Bala(Clone)".
    /// </summary>
    static int Bullets => PlayerLoop.scene.Count(o => o.name == "Bala(Clone)");

    static void Load(int scene)
    {
        SceneManager.scenesInBuild = Program.Scenes;
        SceneManager.LoadScene(scene);
        // This first frame calls Start on every script of the new scene.
        Play(1);
    }

    /// <summary>
    /// The same keys are held every frame, so GetKeyDown, which needs the key absent the frame
    /// before, fires on the first frame only.
    /// </summary>
    static void Play(int frames, params KeyCode[] held)
    {
        for (int i = 0; i < frames; i++)
        {
            PlayerLoop.Frame(held);
        }
    }

    [Fact]
    public void MenuQuitsAndStartsTheLevel()
    {
        Load(0);
        bool quit = false;
        Application.quitting += () => quit = true;
        FindObjectOfType<Exit>().Salir();
        Assert.True(quit);
        FindObjectOfType<LevelManager>().CambiarNivel(1);
        Assert.NotNull(FindObjectOfType<PlayerMovement>());
    }

    [Fact]
    public void PlayerWalksAndTurnsWithTheCameraAfterIt()
    {
        Load(1);
        Transform player = FindObjectOfType<PlayerMovement>().transform;
        Animator animator = player.GetComponent<Animator>();
        // 50 frames are 1 s, so x reaching 1 means one unit a second.
        Play(50, KeyCode.D);
        Assert.Equal(1, player.position.x, 0.01);
        Assert.True(animator.GetBool("Running"));
        Play(1);
        Assert.False(animator.GetBool("Running"));
        Assert.Equal(player.position.x, FindObjectOfType<CameraMovement>().transform.position.x);
        Play(1, KeyCode.A);
        Assert.Equal(-1, player.localScale.x);
    }

    [Fact]
    public void PlayerJumpsFromTheGroundOnly()
    {
        Load(1);
        Rigidbody2D body = FindObjectOfType<PlayerMovement>().GetComponent<Rigidbody2D>();
        Play(1, KeyCode.W);
        float velocity = body.velocity.y;
        Assert.True(velocity > 0);
        Play(5);
        Play(1, KeyCode.W);
        Assert.Equal(velocity, body.velocity.y);
    }

    [Fact]
    public void SpaceShootsOneBulletAQuarterSecond()
    {
        Load(1);
        Play(13);
        Play(1, KeyCode.Space);
        Transform bullet = PlayerLoop.scene.Last().transform;
        Assert.Equal(0.1, bullet.position.x, 0.001);
        // Space held through these frames is no new press; the next press comes 7 frames, 0.14 s,
        // after the first shot.
        Play(5, KeyCode.Space);
        Play(1);
        Play(1, KeyCode.Space);
        Assert.Equal(1, Bullets);
        Assert.True(bullet.position.x > 0.2);
    }

    [Fact]
    public void ThreeHitsDestroyTheEnemy()
    {
        Load(1);
        EnemyScript enemy = FindObjectOfType<EnemyScript>();
        for (int hit = 1; hit <= 3; hit++)
        {
            Play(13);
            Play(1, KeyCode.Space);
            Play(50);
            Assert.Equal(0, Bullets);
            // enemy keeps its reference; the stub's == makes it equal null once destroyed.
            Assert.Equal(hit < 3, enemy != null);
        }
    }

    [Fact]
    public void EnemyFacesAndShootsThePlayerUntilItIsDestroyed()
    {
        Load(1);
        PlayerMovement player = FindObjectOfType<PlayerMovement>();
        Play(70, KeyCode.D);
        Play(150);
        Assert.Equal(-1, FindObjectOfType<EnemyScript>().transform.localScale.x);
        Assert.True(player == null);
        int bullets = Bullets;
        Play(50);
        Assert.Equal(bullets, Bullets);
        // 70 frames of D at one unit a second put the player at 1.4, where the camera is expected
        // to stay.
        Assert.Equal(1.4, FindObjectOfType<CameraMovement>().transform.position.x, 0.01);
    }

    [Fact]
    public void PlayerReachingTheExitWins()
    {
        Load(1);
        Play(13, KeyCode.W);
        Play(1, KeyCode.Space);
        Play(110);
        Assert.Equal(0, Bullets);
        Assert.NotNull(FindObjectOfType<PlayerMovement>());
        Load(1);
        // 200 frames of D are 4 s; the Win object comes only from scene 2.
        Play(200, KeyCode.D);
        Assert.Contains(PlayerLoop.scene, o => o.name == "Win");
    }
}
