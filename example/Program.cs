// The start: registers the scenes, loads "home", then runs one typed command a line until the input ends.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
SceneManager.LoadScene("home");
Host.LoadPending();
for (string line; (line = Console.ReadLine()) != null;)
{
    Commands.Execute(line);
}
