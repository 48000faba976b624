// Stand-in for the game's Unity scenes and prefabs: builds each level's objects as the scripts find them.
// Screen 640x1136 at orthographic size 5.677 shows x -3.2..3.2, y -5.68..5.68 around the camera.
using System;
using UnityEngine;

public static class Levels
{
	public static void Register()
	{
		Prefab("prefSM", typeof(SoundManager), typeof(AudioSource), typeof(AudioSource));
		Prefab("HolePrefab", typeof(Hole));
		// This stub's Collider2D can be added directly and carries a radius. In Unity, Collider2D
		// is abstract and the radius belongs to CircleCollider2D.
		Prefab("MagmaPrefab").AddComponent<Collider2D>().radius = 0.8f;
		Prefab("WaterPrefab").AddComponent<Collider2D>().radius = 0.7f;
		Prefab("AirPrefab", typeof(Animator), typeof(KindSetter)).AddComponent<Collider2D>().radius = 0.4f;
		GameObject item = Prefab("ItemPrefab", typeof(Animator), typeof(KindSetter));
		item.tag = "Item";
		item.AddComponent<Collider2D>().radius = 0.4f;
		Prefab("ArrivePrefab", typeof(SpriteRenderer));
		Prefab("FlagPrefab", typeof(SpriteRenderer));
		Prefab("GoalPrefab", typeof(SpriteRenderer));

		Level("Splash", () => { }, typeof(SplashLogo));
		Level("BootMessage", () => { }, typeof(BootMessage));
		Level("BootSkit", () => {
			Obj("ManA", 0, 0, typeof(Animator), typeof(KindSetter));
			Obj("ManB", 0, 0, typeof(Animator), typeof(KindSetter));
			Obj("man_a", -1, -2);
		}, typeof(BootSkit));
		Level("Menu", () => {
			Pointer(typeof(MenuPoint));
			Obj("title_jp", 0, 3);
			Obj("title_en", 20, 3);
			Button("btn_start", 0, 0.5f);
			Button("btn_help", -1.6f, -1.5f);
			Button("btn_diary", 1.6f, -1.5f);
			Button("btn_quit", 0, -3.2f);
			Button("btn_jpn", -2.5f, 4.8f);
			Button("btn_eng", -1.4f, 4.8f);
			Button("btn_hm", 2.5f, 4.8f);
		}, typeof(MenuGUI));
		Level("Help", Pages, typeof(Help));
		Level("Helpstart", Pages, typeof(Helpstart));
		Level("Play", () => {
			Obj("PlayHUD", 0, 0, typeof(PlayHUD));
			Obj("Player", 0, 29.5f, typeof(Animator), typeof(Player)).AddComponent<Collider2D>().radius = 0.3f;
			Obj("ArrowT", 0, 0);
			Obj("ArrowC", 0, 0);
			Obj("Smoke", 0, 0, typeof(ParticleSystem), typeof(Renderer), typeof(SortingLayerSetter));
			Obj("Kirakira", 0, 0, typeof(ParticleSystem), typeof(Renderer), typeof(SortingLayerSetter));
			Obj("core", 0, 0).AddComponent<Collider2D>().radius = 1.0f;
			// ゴールは地表の縁に時計回り、ブラジル(82)が真下
			MasterData md = GameObject.Find("Masterdata").GetComponent<MasterData>();
			for (int i = 0; i < 217; i++)
			{
				float ang = (180f + (i - 82) * 360f / 217f) * Mathf.Deg2Rad;
				GameObject g = Obj(md.stringGoalCollider[i], 30.5f * Mathf.Sin(ang), 30.5f * Mathf.Cos(ang));
				g.tag = "Goal";
				g.AddComponent<Collider2D>().radius = 0.4f;
			}
		}, typeof(PlayCtrl));
		Level("Arrive", Arrival, typeof(Goal), typeof(Arrive));
		Level("Goal", Arrival, typeof(Goal));
		Level("TravelsTop", () => {
			Pointer(typeof(MenuPoint));
			Button("btn_back", -2.4f, 4.8f);
			Button("btn_list", 0, -4.8f);
			Obj("sgn_playdata_jp", -1.6f, 2.95f);
			Obj("sgn_playdata_en", -11.6f, 2.95f);
		}, typeof(TravelsTop));
		Level("TravelsList", () => {
			Pointer(typeof(TravelsPoint));
			Button("btn_back", -2.4f, 4.8f).GetComponent<Collider2D>().radius = 0.4f;
			foreach (string m in TravelsList.map_obj_list) Obj(m, 0, 2.5f);
			Touch("area_asia", 1.2f, 2.8f);
			Touch("area_pacific", 2.6f, 2.2f);
			Touch("area_north_america", -1.8f, 3.0f);
			Touch("area_south_america", -1.2f, 1.2f);
			Touch("area_oceania", 1.8f, 1.0f);
			Touch("area_africa", 0.2f, 1.8f);
			Touch("area_europe", 0, 3.4f);
			Touch("area_special", 2.6f, 4.2f);
			Obj("InputTouches", 0, 0, typeof(DragDetector));
		}, typeof(TravelsList));
		Level("Quit", () => { }, typeof(Quit));
	}

	// scripts on the camera come last, so that the buttons have started before they are hidden
	static void Level(string name, Action build, params Type[] scripts)
	{
		Engine.RegisterLevel(name, () => {
			Obj("Masterdata", 0, 0, typeof(MasterData));
			build();
			Obj("Main Camera", 0, 0, scripts).AddComponent<Camera>();
		});
	}

	static void Pages()
	{
		Obj("jp", 0, 0);
		Obj("en", 0, 0);
	}

	static void Arrival()
	{
		Pointer(typeof(MenuPoint));
		Button("btn_diary", -2.0f, -4.6f);
		Button("btn_retry", 0, -4.6f);
		Button("btn_end", 2.0f, -4.6f);
		foreach (string n in new[] { "wnd_memo", "photoframe", "resultframe", "anime_man", "anime_dancers" }) Obj(n, -10, 0);
		for (int i = 0; i <= 8; i++)
		{
			Obj("anime_dancer" + i, 0, -20);
			Obj("dancer" + i, 0, -20, typeof(Animator), typeof(KindSetter));
		}
		Obj("ConfettiFast", 0, 5, typeof(ParticleSystem), typeof(Renderer), typeof(SortingLayerSetter));
		Obj("ConfettiSlow", 0, 5, typeof(ParticleSystem), typeof(Renderer), typeof(SortingLayerSetter));
	}

	static GameObject Obj(string name, float x, float y, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		foreach (Type t in components) Add(go, t);
		return go;
	}

	static void Add(GameObject go, Type t)
	{
		typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);
	}

	static GameObject Prefab(string name, params Type[] components)
	{
		GameObject go = Engine.Prefab(name);
		foreach (Type t in components) Add(go, t);
		return go;
	}

	static GameObject Touch(string name, float x, float y)
	{
		GameObject go = Obj(name, x, y);
		go.AddComponent<Collider2D>().radius = 0.45f;
		return go;
	}

	static GameObject Button(string name, float x, float y)
	{
		GameObject go = Touch(name, x, y);
		go.AddComponent<ButtonZoom>();
		return go;
	}

	static void Pointer(Type script)
	{
		Obj("pointer", -10, -10, script).AddComponent<Collider2D>().radius = 0.05f;
	}
}
