/*
 * Toggles every child of this object based on the first object tagged "Borrable" and on aparecer.
 * If Borrable is inactive, the children follow aparecer. If it is active, they are hidden when
 * aparecer is true. Borrable and the child count are read once in Start, so children added later
 * are never toggled.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

    GameObject borrables;
    int children;
    public bool aparecer;

	// Use this for initialization
	void Start () 
    {
        // FindWithTag returns null when nothing active has the tag, and then Update throws on
        // every frame.
        borrables = GameObject.FindWithTag("Borrable");
        children = this.transform.childCount;
	}
	
	// Update is called once per frame
	void Update () {
        if(!borrables.activeSelf)
        {
            if (aparecer == true)
            {


                for (int i = 0; i < children; i++)
                {
                    this.transform.GetChild(i).gameObject.SetActive(true);
                }
            }
            else
            {
                for (int i = 0; i < children; i++)
                {
                    this.transform.GetChild(i).gameObject.SetActive(false);
                }
            }     
        }
        else
        {
            // With Borrable active and aparecer false, the children keep whatever state they
            // already had.
            if (aparecer == true)
            {

                for (int i = 0; i < children; i++)
                {
                    this.transform.GetChild(i).gameObject.SetActive(false);
                }

            }
        }
   
        
        
        
            
        
    }
}
