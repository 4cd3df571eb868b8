using UnityEngine;

public class Grid : MonoBehaviour {

	
	
	public GameObject plane;
	
	public int width = 1; //Width of the grid in planes
	public int height = 1; //Height...
	
	private GameObject[,] grid;
	
	void Awake() {
		// The array is sized to the configured width and height.
		grid = new GameObject[width, height];
		for(int i=0; i < width; i++) {			
			Vector3 pos = new Vector3();
			pos.x = i;		
			for(int j=0; j < height; j++) {
				pos.z = j;
				// Planes sit one unit apart on X and Z, each named after its position.
				grid[i,j] = GameObject.Instantiate(plane,pos,plane.transform.rotation) as GameObject;
				grid[i,j].name = pos.ToString();
			}
		}
	}
	
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
