/*
 * Mirrors the object horizontally at spawn when _gameControl.mirror is set.
 */
using UnityEngine;

public class fire : MonoBehaviour {

    void Start()
    {

        
        if (_gameControl.mirror)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            transform.localScale = new Vector3(1, 1, 1);
        }

    }


}
