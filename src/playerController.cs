/*
 * Switches the player between a car form and a robot form by toggling two sets of GameObjects, the
 * two fire buttons and the two switch buttons. Start sets up the car form. limo() moves the car to
 * the robot's pose and delays showing the car parts by one second. rebot() cancels that delayed
 * swap, moves the robot to the car's pose and shows the robot parts at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class playerController : MonoBehaviour
{
    public GameObject limocar, rebott, btnlimo, btnRebot;
    public Animator anim;
    public GameObject[] limothings;
    public GameObject[] rebotthings;

    public GameObject LimoFireBtn;
    public GameObject RebotFireBtn;

    void Start()
    {
        LimoFireBtn.SetActive(true);
        RebotFireBtn.SetActive(false);
        btnRebot.SetActive(true);
        btnlimo.SetActive(false);
        for(int i=0; i < limothings.Length; i++)
        {
            limothings[i].SetActive(true);
        }
        for (int i = 0; i < rebotthings.Length; i++)
        {
            rebotthings[i].SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void limo()
    {
        LimoFireBtn.SetActive(true);
        RebotFireBtn.SetActive(false);
        // The robot parts stay visible for about one second, until RebotToLimo runs.
        anim.Play("rebot to car");
       limocar.transform.position = rebott.transform.position;
      limocar.transform.rotation = rebott.transform.rotation;
       btnlimo.SetActive(false);
       btnRebot.SetActive(true);
        // Invoke finds the method by its string name, so renaming RebotToLimo silently breaks this
        // call and the CancelInvoke in rebot().
        Invoke("RebotToLimo", 1f);

    }
    void RebotToLimo()
    {
        for (int i = 0; i < limothings.Length; i++)
        {
            limothings[i].SetActive(true);
        }
        for (int i = 0; i < rebotthings.Length; i++)
        {
            rebotthings[i].SetActive(false);
        }
    }


    public void rebot()
    {
        // A swap still pending from limo() would show the car parts again.
        CancelInvoke("RebotToLimo");
        // Copying the car's pose makes the robot appear where the car was.
        rebott.transform.position = limocar.transform.position;
        rebott.transform.rotation = limocar.transform.rotation;
        LimoFireBtn.SetActive(false);
        RebotFireBtn.SetActive(true);

        for (int i = 0; i < limothings.Length; i++)
        {
            limothings[i].SetActive(false);
        }
        for (int i = 0; i < rebotthings.Length; i++)
        {
            rebotthings[i].SetActive(true);
        }

        anim.Play("car to rebot");
        btnlimo.SetActive(true);
        btnRebot.SetActive(false);

    }
    void carToRebot()
    {
        
    }
}
