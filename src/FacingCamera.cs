/*
 * Each frame, rotates every child of this object according to MenuController's GameMode; modes
 * other than the two handled cases leave rotations unchanged.
 */
using UnityEngine;

public class FacingCamera : MonoBehaviour
{
    private Transform[] childs;
    // Start is called before the first frame update
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        switch (MenuController.Instance.GameMode)
        {
           
            case "全战":
                {
                    for (int i = 0; i < this.transform.childCount; ++i)
                    {
                        // Copying the main camera's rotation keeps each child facing the view.
                        this.transform.GetChild(i).rotation = Camera.main.transform.rotation;
                    }
                   
                }
                break;
            case "PVZ" :
                {
                    for (int i = 0; i < this.transform.childCount; ++i)
                    {
                        // This quaternion is a 90-degree turn about the x axis.
                        this.transform.GetChild(i).rotation = new Quaternion(0.7071f, 0, 0, 0.7071f);
                    }
                }
                break;
                

        }
    }
}
