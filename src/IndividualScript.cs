/*
 * Drives one runner figure that belongs to a shared PlayerController: it plays the run clip when
 * the figure is neither sliding nor dead, tilts it into a timed slide on request, and reacts to
 * tagged triggers. The help text acts as shared prompt state, where " " means no prompt. Tutorial
 * triggers set a prompt and freeze time, and slide() clears the "Slide" prompt and resumes. The
 * parent's dead, ghost, coin and power fields are read and written here.
 */
using UnityEngine;
using UnityEngine.UI;

public class IndividualScript : MonoBehaviour
{

    public PlayerController playerParent;                                                     //Player controller Script.
    private Animation anime;                                                                  //Player Animation.
    public AudioClip coin;                                                                   //Collect coin sound.
    private AudioSource audios;                                                              //Audio Source.
    public GameObject outerGlow;                                                               //Player star power Effect.
    public float slideTimeRate;                                                                 //Time interval of individual sliding.
    /// <summary>
    /// End time of the current slide. Update treats any Time.time up to this value as still
    /// sliding.
    /// </summary>
    public float nextTime;                                                                      //Individual Player Next Slide Time.
    private Collider coll;                                                                      //Individual Player Collider.
    public Text help;                                                                           //Player General information text.
    public RectTransform[] PlayBut;                                                            //Each 3  Play buttons.
    public AudioClip deadsound;                                                             //Dead sound.
    public AudioClip walkingsound;                                                          //Walking sound.

    void Start()
    {       
        // The single space is the "no prompt" value that slide() compares against, so it must
        // match exactly.
        help.text = " ";
        // The "Run" and "slide" clips must exist on the parent's Animation component.
        anime = GetComponentInParent<Animation>();
        audios = GetComponent<AudioSource>();
    }

    void Update()
    {
        // Resetting to the identity rotation undoes the -60 degree slide tilt once the slide time
        // has passed.
        if (Time.time > nextTime&&!playerParent.dead)                                                     //Running when not sliding.
        {
            transform.rotation = Quaternion.identity;
            anime.Play("Run");
        }
        else
        {
            anime.Stop("Run");
        }
        // The glow shows only while the first power is held and its gauge is not empty.
        if (playerParent.powers[0].Pressed&&playerParent.powerImages[0].fillAmount>0)                               //Player Star Power.
        {
            outerGlow.SetActive(true);
        }
        else
        {
            outerGlow.SetActive(false);
        }
    }

    public void slide()                                                                         //Player Sliding.
    {
        // A normal slide needs no slide in progress and no prompt on either of the first two
        // figures. For example, with slideTimeRate 1, a slide at Time.time 5 sets nextTime to 6,
        // and running resumes after that.
        if (Time.time > nextTime&&playerParent.players[0].help.text==" "&&playerParent.players[1].help.text==" ")
        {
            anime.Stop();
            nextTime = Time.time + slideTimeRate;
            anime.Play("slide");
            transform.rotation = Quaternion.Euler(-60, 0, 0);
        }
        else if(help.text=="Slide")
        {
            // This branch handles the tutorial case. It unfreezes time, clears the prompt and
            // pushes the parent 1 unit forward on z.
            Time.timeScale = 1;
            help.text = " ";
            anime.Stop();
            nextTime = Time.time + slideTimeRate;
            anime.Play("slide");
            transform.rotation = Quaternion.Euler(-60, 0, 0);
            playerParent.transform.position += new Vector3(0, 0, 1);
        }
    }

    void OnTriggerEnter(Collider other)                                                         //Trigger Detection.
    {
        if (other.CompareTag("Obstacle"))                                                       //When it comes to obstacle.
        {
            // Ghost mode prevents death, but the death sound still plays if sound is on.
            if (playerParent.ghost==false)
            {
                playerParent.dead = true;
            }
            if (playerParent.sound)
            {
                audios.PlayOneShot(deadsound);
            }
        }

        if (other.CompareTag("Troll")&&!playerParent.ghost)
        {
          playerParent.dead = true;
          // The troll needs an Animation component that has an "Attack" clip.
          other.gameObject.GetComponent<Animation>().Play("Attack");
        }

        if (other.CompareTag("Coin"))                                                             //When it get the coin.
        {
            other.gameObject.SetActive(false);
            playerParent.coin++;
            playerParent.CoinText.text = "Coin :" + playerParent.coin;
            if (playerParent.sound)
            {
                audios.PlayOneShot(coin);
            }
            // Only the first two gauges are filled, by 0.1 per coin, so ten coins fill an empty
            // gauge.
            for (int i=0;i<2;i++)
            {
                if (playerParent.powerImages[i].fillAmount < 1)
                    {
                        playerParent.powerImages[i].fillAmount += 0.1f;
                    }
            }
        }

        if (other.CompareTag("Left"))                                                           //When the player reach the Left.
        {
            // Each prompt moves the help text over its matching PlayBut entry (0 for Left, 1 for
            // Right, 2 for Slide) and pauses the game with timeScale 0.
            help.text = "Left";
            help.rectTransform.position = PlayBut[0].position;
            Time.timeScale = 0;
        }
        if (other.CompareTag("Right"))                                                          //When the player reach the Right.
        {
            help.text = "Right";
            help.rectTransform.position = PlayBut[1].position;
            Time.timeScale = 0;
        }
        if (other.CompareTag("Swipe"))                                                          //When the player reach the slide.
        {
            help.text = "Slide";
            help.rectTransform.position = PlayBut[2].position;
            Time.timeScale = 0;
        }     
    }
}
