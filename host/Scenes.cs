// The scenes, set up in code (the engine's scene and prefab files are not here): each holds what its scripts read; textures and clips are blank placeholders named for what they show.
using System.Linq;
using UnityEngine;

public static class Scenes {

	public static void Build (int n) {
		if (n == 0) {
			MainMenu();
		} else if (n == 1) {
			LevelSelection();
		}
	}

	static GameObject Obj (string name, GameObject parent = null) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		return go;
	}

	static Texture2D Tex (string name) {
		return new Texture2D { name = name };
	}

	static GUISkin Skin () {
		return new GUISkin { name = "skin", customStyles = Enumerable.Range(0, 20).Select(i => new GUIStyle { name = "style " + i }).ToArray() };
	}

	static void MainMenu () {
		MainMenu menu = Obj("MainMenu").AddComponent<MainMenu>();
		menu.BG = Tex("BG");
		menu.ExitBG = Tex("ExitBG");
		menu.HelpScreenT = Tex("HelpScreenT");
		menu.SettingsBG = Tex("SettingsBG");
		menu.skin = Skin();
	}

	static void LevelSelection () {
		LevelSelection page = Obj("LevelSelection").AddComponent<LevelSelection>();
		page.BG = Tex("BG");
		page.L1 = Tex("L1");
		page.L2 = Tex("L2");
		page.L3 = Tex("L3");
		page.L4 = Tex("L4");
		page.L1T = Tex("L1T");
		page.L2T = Tex("L2T");
		page.L3T = Tex("L3T");
		page.L4T = Tex("L4T");
		page.Locked = Tex("Locked");
		page.UnLocked = Tex("UnLocked");
		page.LockScreen = Tex("LockScreen");
		page.skin = Skin();
	}
}
