// The host's part: it loads the HomeBase scene, runs the player loop and turns typed
// commands into clicks and hovers, as Unity and its input system would.
using System.Linq;
using System.Text;
using BeastBreaker;
using BeastBreaker.Data;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Console = System.Console;

namespace Example
{
    /// <summary>
    /// Drives the game from the console: each turn of the loop lets the host step once, then reads
    /// one line and turns it into a reload, a printout, or a click, enter or exit on one object
    /// picked by its instance id.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // The scene builders are registered before LoadScene first names HomeBase.
            Scenes.Register();
            SceneManager.LoadScene("HomeBase");
            Console.WriteLine("Commands: print, click ID, enter ID, exit ID, return, quit");
            while (true)
            {
                Host.Step();
                // A null line, as at the end of input, counts as quit; empty entries are dropped,
                // so "click   12" still gives two words.
                var words = (Console.ReadLine() ?? "quit").Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
                var command = words.FirstOrDefault();
                // The id matches only when the line has exactly two words, and a leading '#' is
                // trimmed, so "click #12" and "click 12" both find the object that Print lists as
                // #12; objects outside active hierarchies are not searched.
                var target = Object.FindObjectsOfType<Transform>().Select(x => x.gameObject)
                    .FirstOrDefault(x => words.Length == 2 && x.GetInstanceID().ToString() == words[1].TrimStart('#'));
                if (command == "quit")
                {
                    return;
                }
                else if (command == "print")
                {
                    Console.Write(Print());
                }
                else if (command == "return")
                {
                    // Reloads HomeBase through the transitioner with a plain SceneData, so any
                    // receiver in the new scene is handed that empty object.
                    SceneTransitioner.I.TransitionToScene(SceneTransitioner.SceneID.HomeBase, new SceneData());
                }
                else if (command != "click" && command != "enter" && command != "exit")
                {
                    Console.WriteLine($"Unknown command '{command}': print, click ID, enter ID, exit ID, return, quit");
                }
                else if (target == null)
                {
                    // Reached only for click, enter or exit, so an unknown command is reported
                    // before a missing id.
                    Console.WriteLine($"No active object has the id '{string.Join(" ", words.Skip(1))}'; 'print' shows them");
                }
                else if (command == "click" && !Host.Click(target))
                {
                    Console.WriteLine($"{target.name} #{target.GetInstanceID()} can't be clicked");
                }
                else if (command == "enter")
                {
                    Host.Enter(target);
                }
                else if (command == "exit")
                {
                    Host.Exit(target);
                }
            }
        }

        /// <summary>The scene's name, then each active object, indented, with its id and what it shows.</summary>
        public static string Print()
        {
            var screen = new StringBuilder($"Scene {SceneManager.GetActiveScene().name}\n");
            // Each object with no parent starts a walk; FindObjectsOfType gives only objects
            // active in the hierarchy, so inactive roots never print.
            foreach (var root in Object.FindObjectsOfType<Transform>().Where(x => x.parent == null))
            {
                screen.Append(Print(root.gameObject));
            }

            return screen.ToString();
        }

        public static string Print(GameObject node, string indent = "")
        {
            var line = new StringBuilder($"{indent}{node.name} #{node.GetInstanceID()}");
            // Disabled behaviours print nothing, and a component of any type not matched below
            // adds an empty string.
            foreach (var component in node.GetComponents<Behaviour>().Where(x => x.enabled))
            {
                var state = component is Selectable selectable && !selectable.interactable ? ", not interactable" : "";
                line.Append(component switch
                {
                    Text text => $" \"{text.text}\"",
                    TMP_Text text => $" \"{text.text}\"",
                    Image image => $" image {image.color}",
                    Button => $" [button{state}]",
                    Toggle toggle => $" [toggle {(toggle.isOn ? "on" : "off")}{state}]",
                    _ => "",
                });
            }

            line.Append('\n');
            foreach (Transform child in node.transform)
            {
                // An inactive child is skipped together with its whole subtree.
                if (child.gameObject.activeSelf)
                {
                    line.Append(Print(child.gameObject, indent + "  "));
                }
            }

            return line.ToString();
        }
    }

    /// <summary>The expedition scene's one object: it prints the expedition it is handed.</summary>
    public class ExpeditionReceiver : MonoBehaviour, ISceneDataReceiver
    {
        public ExpeditionData expedition;

        public void OnReceivedData(SceneData data)
        {
            // The cast assumes the load passed an ExpeditionData; any other SceneData type throws
            // InvalidCastException here.
            expedition = (ExpeditionData)data;
            Console.WriteLine($"Expedition: {expedition.biome.name} / {expedition.locationName}, " +
                $"{expedition.beast.displayName} at level {expedition.beast.level}, renown reward {expedition.renownReward}");
        }
    }
}
