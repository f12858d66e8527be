/*
 * Fills the sky with cloud prefabs loaded from Resources under Stage/Clouds. Start first lays out
 * a row of clouds, then InvokeRepeating adds one cloud at the left start edge every 3 seconds, the
 * first one at once. Every cloud is parented to this object.
 */
using UnityEngine;

public class CloudManager : MonoBehaviour {

	Object[] cloudList;
	
	private readonly string CLOUDSPATH = "Stage/Clouds";
	public float xStartRange = -50.0f;
	public Vector2 yRange = new Vector2(5.0f, 13.5f);

	// Use this for initialization
	void Start () {
		InitializeClouds();
		InvokeRepeating("GenerateRandomCloud", 0.0f, 3.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void InitializeClouds() {
		cloudList = Resources.LoadAll(CLOUDSPATH);
		
		// With xStartRange at -50, x runs -50, -43 … 48, which gives 15 clouds, each at a random
		// height within yRange.
		for (float i = xStartRange; i < 50; i += 7) {
			float randomY = Random.Range(yRange.x, yRange.y);
			Vector2 cloudPosition = new Vector2(i, randomY);
			AddCloud(cloudPosition);
		} 
	}

	private void GenerateRandomCloud() {
		float randomY = Random.Range(yRange.x, yRange.y);
		Vector2 cloudPosition = new Vector2(xStartRange, randomY);
		AddCloud(cloudPosition);
	}
	
	private void AddCloud(Vector2 position) {
		// Integer Random.Range excludes its maximum, so the index stays inside cloudList.
		int randomIndex = Random.Range(0, cloudList.Length);
		Object selectedCloud = cloudList[randomIndex];
		GameObject cloud = (GameObject) Instantiate(selectedCloud);
		cloud.transform.parent = transform;
		cloud.transform.position = position;
	}
}
