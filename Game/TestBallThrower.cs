using UnityEngine;

public class TestBallThrower : MonoBehaviour {
        // Use this for initialization
        void Start () {
                #if UNITY_EDITOR
                Screen.lockCursor = true;
                #endif
        }
	
        // Update is called once per frame
        void Update () {
		
        }
}
