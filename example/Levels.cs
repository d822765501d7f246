using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's levels, built from the scripts with blank placeholder art in place of the engine's scenes.
/// </summary>
public static class Levels {
	static readonly string[] _symbols = { "banana", "bar", "cherry", "orange", "pear", "seven" };

	/// <summary>The machine: three reels of six symbols, and a pay bar in front of each reel.</summary>
	public static void Level0() {
		var master = new GameObject("GameMaster");
		var game = master.AddComponent<GameMaster>();
		var gui = master.AddComponent<GUIcontrol>();
		master.AddComponent<AudioSource>();
		// Every clip and texture is a placeholder named after its field; buttons drop the "btn".
		foreach (MonoBehaviour script in new MonoBehaviour[] { game, gui }) {
			foreach (FieldInfo field in script.GetType().GetFields()) {
				if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name });
				if (field.FieldType == typeof(Texture2D)) field.SetValue(script, new Texture2D(100, 50) { name = field.Name.Replace("btn", "") });
			}
		}
		game.smallExplosion = new GameObject("smallExplosion", false).transform;
		var coinBox = new GameObject("coinBox", false);
		coinBox.AddComponent<CoinBoxDestroy>();
		for (int i = 0; i < 3; i++) {
			Place(new GameObject("coin", false), new Vector3(i - 1, 0, 0), coinBox.transform).gameObject.AddComponent<Coin>();
		}
		game.coinBox = coinBox.transform;
		game.explosionStart1 = Place(new GameObject("explosionStart1"), new Vector3(0, 2, 0));
		game.explosionStart2 = Place(new GameObject("explosionStart2"), new Vector3(3, 2, 0));
		game.explosionStart3 = Place(new GameObject("explosionStart3"), new Vector3(6, 2, 0));
		game.coinBoxStart = Place(new GameObject("coinBoxStart"), new Vector3(3, 2, 0));

		var reels = new Spinner[3];
		for (int i = 0; i < 3; i++) {
			var reel = new GameObject("Spinner" + (i + 1)) { tag = "Spinner" };
			Place(reel, new Vector3(3 * i, 0, 0));
			reel.AddComponent<AudioSource>();
			reels[i] = reel.AddComponent<Spinner>();
			reels[i].stopSound = new AudioClip { name = "stopSound" };
			for (int s = 0; s < 6; s++) {
				var symbol = new GameObject(_symbols[s] + "Collider");
				Place(symbol, new Vector3((float)Math.Cos(s * Math.PI / 3), 0, (float)Math.Sin(s * Math.PI / 3)), reel.transform);
				symbol.AddComponent<Collider>().radius = 0.2f;
				symbol.AddComponent<SpinCollider>();
			}
		}
		// Created after the reels, so a pay bar reports in the frame its reel stops.
		var bars = new[] { new GameObject("PayBar1"), new GameObject("PayBar2"), new GameObject("PayBar3") };
		bars[0].AddComponent<PayBar1>();
		bars[1].AddComponent<PayBar2>();
		bars[2].AddComponent<PayBar3>();
		for (int i = 0; i < 3; i++) {
			bars[i].tag = "PayBar";
			Place(bars[i], new Vector3(3 * i, 0, -1));
			bars[i].AddComponent<Rigidbody>();
			bars[i].AddComponent<Collider>().radius = 0.1f;
			reels[i].payBar1 = bars[0].transform;
			reels[i].payBar2 = bars[1].transform;
			reels[i].payBar3 = bars[2].transform;
		}
	}

	/// <summary>The pay table, with its BACK button.</summary>
	public static void Level1() {
		new GameObject("PayTable").AddComponent<PayTable>();
	}

	static Transform Place(GameObject thing, Vector3 at, Transform parent = null) {
		thing.transform.parent = parent;
		thing.transform.localPosition = at;
		return thing.transform;
	}
}
