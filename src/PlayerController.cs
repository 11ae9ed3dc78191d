using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// State shared by both runners; Program.Build fills every field before use.
/// </summary>
public class PlayerController : MonoBehaviour
{

    public IndividualScript[] players;  //Both runners.
    public PowerButton[] powers;  //Star power first.
    public Image[] powerImages;  //Power meters.
    public Text CoinText;  //Coin count text.
    public int coin;  //Coins collected.
    public bool dead;  //Dead.
    public bool ghost;  //Passes obstacles and trolls.
    public bool sound;  //Sound on.
}
