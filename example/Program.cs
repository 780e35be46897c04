// Does the editor's and the player's part for the scripts, on the stand-in for Unity: makes the scenes and plays frames.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using static UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Build order for SceneManager: 0 is the menu, 1 the level built by Primer, 2 the win screen;
    /// LoadScene destroys and clears the current scene before calling one.
    /// </summary>
    public static readonly Action[] Scenes = { () => Buttons("Menu"), Primer, () => Buttons("Win") };

    static void Buttons(string name)
    {
        GameObject buttons = new GameObject(name);
        buttons.AddComponent<LevelManager>();
        buttons.AddComponent<Exit>();
    }

    static void Primer()
    {
        // Centred at (5, -10) and 20 wide, so its top edge lies at y 0.
        Box("Suelo", 5, -10, 20);
        // Bullet template: off the scene it gets no frames, physics or lookups, yet Instantiate
        // still copies its components.
        GameObject bala = Box("Bala", 0, 0, 0.02f, true);
        PlayerLoop.scene.Remove(bala);
        bala.AddComponent<Rigidbody2D>();
        BulletScript bullet = bala.AddComponent<BulletScript>();
        bullet.VelBala = 2;
        bullet.disparofx = new AudioClip { name = "disparo" };

        // Centred 0.06 up with side 0.12, so it rests on the ground's top edge at y 0.
        GameObject player = Box("Player", 0, 0.06f, 0.12f);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.FuerzaSalto = 150;
        movement.BulletPrefab = bala;

        EnemyScript enemy = Box("Enemigo", 2, 0.06f, 0.12f).AddComponent<EnemyScript>();
        enemy.Player = player;
        enemy.BulletPrefab = bala;

        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        camera.AddComponent<CameraMovement>().Player = player;

        // Trigger spanning x 3.5 to 4.5 and y 0 to 1.
        GameObject salida = Box("Salida", 4, 0.5f, 1, true);
        salida.AddComponent<WinOnTriggerEnter>();
        salida.AddComponent<LevelManager>();
    }

    /// <summary>
    /// The GameObject constructor puts the box in the scene, and the collider is a square of side
    /// size centred on the position.
    /// </summary>
    static GameObject Box(string name, float x, float y, float size, bool isTrigger = false)
    {
        GameObject box = new GameObject(name);
        box.transform.position = new Vector3(x, y, 0);
        Collider2D collider = box.AddComponent<Collider2D>();
        collider.size = new Vector2(size, size);
        collider.isTrigger = isTrigger;
        return box;
    }

    public static void Main()
    {
        SceneManager.scenesInBuild = Scenes;
        // Application.Quit only raises quitting, so this handler is what ends the process.
        Application.quitting += () => Environment.Exit(0);
        SceneManager.LoadScene(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (int.TryParse(line, out int level))
            {
                FindObjectOfType<LevelManager>().CambiarNivel(level);
            }
            else if (line == "salir")
            {
                FindObjectOfType<Exit>().Salir();
            }
            // Each line plays one frame, holding the keys whose lowercase names are among its
            // words: "d space" holds D and Space, "1" holds none.
            PlayerLoop.Frame(Enum.GetValues<KeyCode>().Where(k => line.Split().Contains(k.ToString().ToLower())).ToArray());
            // Prints Time.time after the frame, then each object's name and position, such as
            // "0.02 Suelo(5.00, -10.00)".
            Console.WriteLine($"{Time.time:0.00}" + string.Concat(PlayerLoop.scene.Select(o => $" {o.name}({o.transform.position.x:0.00}, {o.transform.position.y:0.00})")));
        }
    }
}
