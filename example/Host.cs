// Does Unity's part: the scene "Main" of blank boxes, its frames, keys and buttons.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Reassigned each time the Main scene is built, so after Retry or Back it points at the new
    /// board's Score, which Play calls by method name.
    /// </summary>
    public static Score score;

    /// <summary>
    /// Makes a box whose Collider stands on position y and spans localScale, so width and height
    /// give the collider's size; isTrigger lets things pass through it, as the coin does.
    /// </summary>
    static GameObject Box(string name, float y, float width, float height, string tag = null, bool isTrigger = false) =>
        new GameObject(name) { tag = tag, transform = { position = new(0, y, 0), localScale = new(width, height, 1) } }
            .Add(new Collider { isTrigger = isTrigger }).gameObject;

    public static void Load()
    {
        // Lands at index 1, matching the ground's layer 1 below; repeated Load calls append more
        // entries, but IndexOf still finds index 1.
        LayerMask.layers.Add("Ground");
        // Built before LoadScene clears the scene list, so these prefabs and the dead effect below
        // stay out of the scene and serve only as templates for copies.
        var (block, wall, roof, coin) = (Box("Block", 0, 1, 1, "Obstacle"), Box("Wall", 0, 1, 2, "Obstacle"), Box("Roof", 0, 1, 1),
            Box("Coin", 0, 0.5f, 0.5f, "Coin", true));
        foreach (var prefab in new[] { block, wall, roof, coin }) prefab.Add(new Objects { speed = 6 });
        var deadEffect = new GameObject("DeadEffect");
        SceneManager.scenes["Main"] = () =>
        {
            Box("Ground", -1, 100, 1).layer = 1;
            var player = new GameObject("Player");
            var board = new GameObject("Board") { transform = { position = new(0, 10, 0) } };
            // Inactive, so Engine.All skips it: it neither starts nor updates until it is
            // activated.
            var generater = new GameObject("Generater") { transform = { position = new(20, 0, 0) }, activeSelf = false };
            Text Text() => board.Add(new Text { text = "0" });
            score = board.Add(new Score(), "scoreBord", board, "start", new GameObject("Title"), "scoreBordVec", new[] { new Vector3(), new(0, 10, 0) },
                "objectgenerater", generater, "coinT", Text(), "scoreT", Text(), "totalT", Text());
            player.Add(new Player(), "rb", player.Add(new Rigidbody()), "deadEffect", deadEffect, "scoreC", score, "jumppower", 350f, "timeScale", 1f);
            generater.Add(new Generater(), "easyobjects", new[] { block }, "objects", new[] { wall }, "roof", roof, "coin", coin,
                "score", score, "time", new[] { 1, 2.5f });
        };
        SceneManager.LoadScene("Main");
    }

    public static string Play(string line)
    {
        // A number runs that many 1/60 s frames. Any other line runs one frame after pressing the
        // named key or calling the public Score method of that name. A name that is neither just
        // advances one frame.
        if (!int.TryParse(line, out var frames))
        {
            frames = 1;
            if (Enum.TryParse<KeyCode>(line, out var key)) Input.pressed.Add(key);
            else typeof(Score).GetMethod(line)?.Invoke(score, null);
        }
        while (frames-- > 0) Engine.Frame(1 / 60f);
        return string.Join(" ", GameObject.scene.Where(o => o.activeSelf).Select(o => $"{o.name} {o.transform.position}")
            .Concat(Engine.All<Text>().Select(t => t.text)));
    }

    public static void Main()
    {
        Load();
        for (string line; Application.isPlaying && (line = Console.ReadLine()) != null;) Console.WriteLine(Play(line));
    }
}
