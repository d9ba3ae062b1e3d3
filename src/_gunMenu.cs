/*
 * Steps the shared _gameControl.gunNum through 1..elements with wrap-around. gunPlus and gunMinus
 * record the direction in right, and Update pulls back values set elsewhere.
 */
using UnityEngine;

public class _gunMenu : MonoBehaviour {

    public int elements;
    private int rand;
    private bool firstTime;
    public static bool right;

	// Use this for initialization
	void Start () {
       
    }

    // Update is called once per frame
    void Update()
    {
        // For example, gunNum 0 from _gameControl becomes elements, and elements + 1 becomes 1.
        if (_gameControl.gunNum < 1)
        {
            _gameControl.gunNum = elements;
        }
        if (_gameControl.gunNum > elements)
        {
            _gameControl.gunNum = 1;
        }
    }

    public void gunPlus()
    {
        right = true;
        if (_gameControl.gunNum < elements)
        {
            _gameControl.gunNum++;
        }
        else
        {
            _gameControl.gunNum = 1;
        }
    }
    public void gunMinus()
    {
        right = false;
        if (_gameControl.gunNum>1)
        {
            _gameControl.gunNum--;
        }
        else
        {
            _gameControl.gunNum = elements;
        }
    }
}
