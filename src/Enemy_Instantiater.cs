using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns the enemies and keeps the ones in view, nearest first, for the guns to aim at.
/// </summary>
public class Enemy_Instantiater : MonoBehaviour {

	// Distance from the camera to the position of each enemy in view, sorted nearest first.
	public static SortedDictionary<float, Vector3> filtered = new SortedDictionary<float, Vector3>();
	public static int kills;

	public GameObject enemy;
	public Transform[] spawnPoints;
	private List<GameObject> spawned = new List<GameObject>();

	void Start () {
		kills = 0;
		for (int i = 0; i < spawnPoints.Length; i++) {
			spawned.Add((GameObject)Instantiate(enemy, spawnPoints[i].position, spawnPoints[i].rotation));
		}
	}

	void Update () {
		filtered.Clear();
		Camera cam = Camera.main;
		foreach (GameObject e in spawned) {
			if (e && e.activeInHierarchy) {
				Vector3 view = cam.WorldToViewportPoint(e.transform.position);
				if (view.z > 0 && view.x >= 0 && view.x <= 1 && view.y >= 0 && view.y <= 1) {
					filtered[Vector3.Distance(cam.transform.position, e.transform.position)] = e.transform.position;
				}
			}
		}
	}
}
