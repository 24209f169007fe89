/*
 * At startup, reads the user info from RandomLandscape and unticks the music and sound checkboxes
 * whose stored flag equals 1; any other value leaves that checkbox unchanged.
 */
using UnityEngine;

public class SoundCheckBox : MonoBehaviour
{
    public CustomCheckbox musicCheckB;
    public CustomCheckbox soundCheckB;
    // Use this for initialization
    void Start()
    {
        UserInfos myInfos = GameObject.Find("RandomLandscape").GetComponent<RandomLandscape>().myUserInfos;
        if (myInfos.isMusic == 1)
        {
            musicCheckB.isCheck = false;
        }
        if (myInfos.isSound == 1)
        {
            soundCheckB.isCheck = false;
        }
        print("hhh");
    }
}
