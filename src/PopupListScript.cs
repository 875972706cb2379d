/*
 * Fills a scrollable grid with itemCount rank rows, then resets the scroll position and lays out
 * the grid.
 */
using UnityEngine;

public class PopupListScript : MonoBehaviour {
	public GameObject rootGrid;

    public GameObject itemPrefab;

    public int itemCount = 10;   

	// Use this for initialization
	void Start () {

        for(int i=0; i<itemCount; i++)
        { 
            // The sprite is set on the prefab's first child before each AddChild, so each clone
            // copies it. With itemCount 10, rows 0 to 3 get rank_1 to rank_4 and the other six get
            // rank_empty.
            switch(i){
                case 0:
                itemPrefab.transform.GetChild(0).GetComponent<UISprite>().spriteName = "rank_1";
                break;
                case 1:
                itemPrefab.transform.GetChild(0).GetComponent<UISprite>().spriteName = "rank_2";
                break;
                case 2:
                itemPrefab.transform.GetChild(0).GetComponent<UISprite>().spriteName = "rank_3";
                break;
                case 3:
                itemPrefab.transform.GetChild(0).GetComponent<UISprite>().spriteName = "rank_4";
                break;
                default:
                itemPrefab.transform.GetChild(0).GetComponent<UISprite>().spriteName = "rank_empty";
                break;
            }
            NGUITools.AddChild(rootGrid, itemPrefab);   
        }
        
        // Runs after all children are added so the panel and grid account for every row.
        rootGrid.transform.parent.GetComponent<UIDraggablePanel>().ResetPosition();
        rootGrid.GetComponent<UIGrid>().Reposition();
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
