using System;
using UnityEngine;

/// <summary>
/// The host's part: loads the game's scene and plays it from typed commands, one a line:
/// "joy X Y" sets the joystick, "wait S" runs S seconds of frames, "OBJECT METHOD [ARG]" clicks a
/// button. At the end of input the application quits, which saves progress.
/// </summary>
public static class Program {
	public static void Main() {
		GameScene scene = new GameScene();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0) {
				continue;
			}
			if (word[0] == "joy") {
				scene.gm.JoyPos = new Vector2(float.Parse(word[1]), float.Parse(word[2]));
			} else if (word[0] == "wait") {
				Host.Run(float.Parse(word[1]));
			} else {
				GameObject target = GameObject.Find(word[0]);
				if (target == null) {
					Console.WriteLine("no object " + word[0]);
					continue;
				}
				target.SendMessage(word[1], word.Length < 3 ? null : Argument(word[2]));
			}
			Status(scene);
		}
		Application.Quit();
	}

	static object Argument(string word) {
		if (int.TryParse(word, out int i)) {
			return i;
		}
		return float.TryParse(word, out float f) ? f : word;
	}

	static void Status(GameScene scene) {
		PlayerController pc = scene.pc;
		PlayerInfo info = scene.gm.playerInfo;
		Vector3 p = scene.player.transform.position;
		string clip = "-";
		foreach (AnimationState state in pc.anim) {
			clip = state.enabled ? state.name : clip;
		}
		Console.WriteLine($"t={Time.time:F2} pos=({p.x:F2}, {p.y:F2}, {p.z:F2}) yaw={scene.player.transform.rotation.eulerAngles.y:F0}"
			+ $" health={pc.healthCurrent} energy={pc.energyCurrent} food={pc.foodCurrent} xp={info.XP} coins={info.xpCurrency}"
			+ $" level={info.PLEVEL} state={scene.gm.gameState} clip={clip}");
	}
}
