// Stand-in for the Unity player, the host program: it does Unity's part and no more. It creates the AloneUnityHost
// component, calls its Start() once, then runs frames at 1/60 s: each frame it sets the keys held from the script,
// calls Update() and OnGUI(), and prints the frame number and the text drawn whenever that text changes.
// Script lines: "KEYS FRAMES", keys named as Unity's KeyCode, '+' between keys held together, "none" for no key.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class UnityPlayer
{
    public static void Main(string[] args)
    {
        TextReader script = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        AloneUnityHost host = new AloneUnityHost();
        // Unity calls a component's Start message whatever its access.
        typeof(AloneUnityHost).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(host, null);
        Time.deltaTime = 1 / 60f;

        int frame = 0;
        string shown = null;
        string line;
        while ((line = script.ReadLine()) != null)
        {
            string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 2) continue;

            List<KeyCode> keys = new List<KeyCode>();
            if (parts[0] != "none")
            {
                foreach (string key in parts[0].Split('+')) keys.Add(Enum.Parse<KeyCode>(key));
            }
            for (int count = int.Parse(parts[1]); count > 0; --count, ++frame)
            {
                Input.SetKeys(keys);
                host.Update();
                GUI.Clear();
                host.OnGUI();
                string text = string.Join("\n", GUI.Labels);
                if (text != shown)
                {
                    Console.WriteLine("--- frame " + frame);
                    Console.WriteLine(text);
                    shown = text;
                }
            }
        }
    }
}
