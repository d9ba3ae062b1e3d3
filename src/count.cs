/*
 * Shows the static counts as "current/max" in the attached Text every frame; incBull and decBull
 * change the current count without bounds.
 */
using UnityEngine;
using UnityEngine.UI;

public class count : MonoBehaviour
{

    public static int brojMetkova;
    public static int brojMaxMetkova;


Text txt;


    void Start()
    {
        txt = gameObject.GetComponent<Text>();

    }

    public static void incBull()
    {
        brojMetkova++;
    }

    public static void decBull()
    {
        brojMetkova--;
    }

    void Update()
    {
        txt.text = brojMetkova + "/" + brojMaxMetkova;
    }
}
