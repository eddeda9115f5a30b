using UnityEngine;

public class CameraAnimation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().MyStart();
    }



    public void CamAnimEnd()
    {
        Destroy(this.gameObject);

    }

}
