// Plays Unity's part: builds the scene, sets the serialized fields and runs a frame a line.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Puts one CharacterC and a Camera on a GameObject, fills the CharacterC's private sound fields by
/// reflection, and places four tagged targets that have colliders. It then turns each console line
/// into one frame of mouse state and prints the facing direction. The first word of each line picks
/// the input, and the next two words give a screen point or mouse axes.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // The collider list is static, so clearing it keeps targets from an earlier Main call,
        // such as an earlier test, out of this run's raycasts.
        Physics.colliders.Clear();
        var body = new GameObject("Character");
        // The Camera goes first so that it is already on the object when AddComponent sends
        // CharacterC its Awake.
        body.AddComponent<Camera>();
        var character = body.AddComponent<CharacterC>();
        foreach (var name in new[] { "catching", "hups", "yak", "jess", "frustration" })
            Set(character, name + "Sound", new AudioSource { clip = new(name) });
        Set(character, "frustrationClips", new List<AudioClip> { new("sigh"), new("groan") });
        character.OnKeyCardFound = () => Console.WriteLine("key card found");
        character.OnGeoFound = () => Console.WriteLine("geo found");
        character.OnBioFound = () => Console.WriteLine("bio found");
        Put("Card", new(0, 0, 5));
        Put("Geo", new(0, 0, 8));
        Put("Bio", new(3, 0, 3));
        Put("Ball", new(5, 0, 5));

        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Padding gives bare commands two numbers: "lost" becomes "lost 0 0", so point is (0,
            // 0, 0).
            var words = (line + " 0 0").Split(' ');
            var point = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
            Input.buttons[1] = words[0] == "hold";
            Input.buttonsDown[0] = words[0] == "click";
            Input.mouseAxes = words[0] is "look" or "hold" ? point : default;
            Input.mousePosition = point;
            if (words[0] == "lost")
                character.LostCard();
            if (words[0] == "frustrate")
                character.Frustrate();
            character.SendMessage("Update");
            // Printed once per line: local forward (0, 0, 1) turned by the current rotation.
            Console.WriteLine(character.Transform.localRotation * new Vector3(0, 0, 1));
        }
    }

    private static void Set(CharacterC character, string field, object value) =>
        typeof(CharacterC).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(character, value);

    private static void Put(string tag, Vector3 position)
    {
        var thing = new GameObject(tag) { tag = tag };
        thing.transform.position = position;
        thing.AddComponent<Collider>();
        thing.AddComponent<Rigidbody>();
    }
}
