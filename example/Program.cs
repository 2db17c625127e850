using UnityEngine;

// Plays the engine's part: builds the scene, holds the keys named on the command line
// (e.g. W D Space), runs 10 s of frames and prints what is left in the scene.
static class Program
{
	static void Main(string[] args)
	{
		ExampleScene.Build();
		foreach (var key in args)
			Input.held.Add(System.Enum.Parse<KeyCode>(key, true));
		var ship = GameObject.FindGameObjectWithTag("Player");
		for (int frame = 1; frame <= 600; frame++)
		{
			Scene.Frame(1f / 60f);
			if (frame % 60 == 0)
				System.Console.WriteLine("second " + frame / 60 + ": ship at " + ship.transform.position);
		}
		System.Console.WriteLine("left in the scene:");
		foreach (var o in Scene.objects)
			if (o.activeSelf)
				System.Console.WriteLine(o.name + " " + o.transform.position);
	}
}
