/*
 * Runs the game's two runners from typed text: Build wires a PlayerController to two
 * IndividualScript children and sends each child Start, and Main feeds every input line to Step
 * and prints what it returns. Step reads the first word as a command: advance the clock and send
 * Update to both runners, press or release the first power button, make one runner slide, or else
 * have a new object tagged with that word enter a runner's trigger. It then reports the shared
 * Time, the controller's fields and, for each runner, its animation, tilt, sounds, glow and hint.
 * Time is static, so the clock and scale carry over from one call to the next.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Program
{

    public static void Main(string[] args)
    {
        // The words "ghost" and "mute" may appear anywhere among the arguments; "mute" turns sound
        // off.
        var player = Build(args.Contains("ghost"), args.Contains("mute"));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Step(player, line));
        }
    }

    public static PlayerController Build(bool ghost, bool mute)  //As the scene holds it.
    {
        var player = new GameObject().AddComponent<PlayerController>();
        player.CoinText = new Text { text = "Coin :0" };
        // The array only sets the count of three; Select puts each button on its own new
        // GameObject.
        player.powers = new PowerButton[3].Select(button => new GameObject().AddComponent<PowerButton>()).ToArray();
        player.powerImages = new[] { new Image(), new Image(), new Image() };
        player.ghost = ghost;
        player.sound = !mute;
        player.players = new IndividualScript[2];
        for (int i = 0; i < 2; i++)
        {
            var runner = new GameObject();
            runner.transform.parent = player.transform;
            runner.AddComponent<Animation>();
            runner.AddComponent<AudioSource>();
            var script = player.players[i] = runner.AddComponent<IndividualScript>();
            script.playerParent = player;
            script.help = new Text();
            script.outerGlow = new GameObject();
            script.outerGlow.SetActive(false);
            // ToArray runs the lambda at once, while i still holds this runner's index, so runner
            // 1's Slide button sits at (3, 1, 0).
            script.PlayBut = new[] { 1, 2, 3 }.Select(x => new RectTransform { position = new Vector3(x, i, 0) }).ToArray();  //Left, Right, Slide.
            script.slideTimeRate = 0.8f;
            script.coin = new AudioClip { name = "coin" };
            script.deadsound = new AudioClip { name = "dead" };
            // Nothing else calls Start here, so it is sent by hand once every field above is
            // assigned.
            runner.SendMessage("Start");
        }
        return player;
    }

    public static string Step(PlayerController player, string line)  //One typed line, then the state.
    {
        // tick, slide and any unknown word need a second word; without it words[1] is out of
        // range.
        var words = line.Split(' ');
        GameObject other = null;
        if (words[0] == "tick")
        {
            // The tick is scaled, so at timeScale 0 time stands still, and "tick 0.7" at scale 1
            // adds 0.7.
            Time.time += float.Parse(words[1]) * Time.timeScale;
            foreach (var script in player.players)
            {
                script.gameObject.SendMessage("Update");
            }
        }
        else if (words[0] == "press")
        {
            player.powers[0].OnPointerDown(new PointerEventData());
        }
        else if (words[0] == "release")
        {
            player.powers[0].OnPointerUp(new PointerEventData());
        }
        else if (words[0] == "slide")
        {
            player.players[int.Parse(words[1])].slide();
        }
        else
        {
            // Any other word becomes a tag, so "Coin 0" sends runner 0 a Collider on a new object
            // tagged Coin.
            other = new GameObject { tag = words[0] };
            other.AddComponent<Animation>();
            player.players[int.Parse(words[1])].gameObject.SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
        }
        // Meters print as each fillAmount joined by spaces, for example "meters 0.1 0.1 0".
        var state = $"time {Time.time} scale {Time.timeScale} dead {player.dead} {player.CoinText.text} meters {string.Join(" ", player.powerImages.Select(image => image.fillAmount))} position {player.transform.position}";
        for (int i = 0; i < 2; i++)
        {
            var script = player.players[i];
            var anime = script.GetComponent<Animation>();
            // The played list is never cleared, so it shows every clip since Build, not just this
            // step's.
            var sounds = string.Join(" ", script.GetComponent<AudioSource>().played.Select(clip => clip.name));
            state += $"\n  runner {i}: run {anime.IsPlaying("Run")} slide {anime.IsPlaying("slide")} tilt {script.transform.rotation.eulerAngles.x} sounds [{sounds}] glow {script.outerGlow.activeSelf} hint '{script.help.text}' at {script.help.rectTransform.position}";
        }
        // Only the trigger branch sets other, so this line appears only after a trigger.
        if (other != null)
        {
            state += $"\n  {other.tag}: active {other.activeSelf} attack {other.GetComponent<Animation>().IsPlaying("Attack")}";
        }
        return state;
    }
}
