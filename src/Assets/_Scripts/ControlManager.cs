using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handle the controls of the Player
/// </summary>
public class ControlManager : MonoBehaviour
{
    public GameObject inputUI;
    public Text TextUI;
    public string playerText;
    public PlayerController player;
    void Start()
    {
        //Calls for the SetUp Functions
        SetUp();
    }

    /// <summary>
    /// Calls for the start function at the initialization of the game
    /// </summary>
    private void SetUp()
    {
 
        DisplayInput(false);
    }

    /// <summary>
    /// Every Frame, we check if any player has pressed any key for an action
    /// </summary>
    void Update()
    {
        HandleInput();     
    }

    /// <summary>
    /// This function will check if any actions from player were taken
    /// </summary>
    private void HandleInput()
    {
        //Arrow movement
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.DownArrow))
        {
            // Opposite keys cancel, so direction can be zero or diagonal, and the input field is
            // hidden while moving.
            Vector3 direction = Vector3.zero;

            DisplayInput(false);

            if (Input.GetKey(KeyCode.LeftArrow))
                direction += Vector3.left;

            if (Input.GetKey(KeyCode.RightArrow))
                direction += Vector3.right;

            if (Input.GetKey(KeyCode.UpArrow))
                direction += Vector3.forward;

            if (Input.GetKey(KeyCode.DownArrow))
                direction += Vector3.back;

            player.MoveTowards(direction);
            player.RotateTowards(direction);
            player.ChangeState(player.Walking);
        }
        else
        {
            //Word function to attack enemy
            if(Input.GetKeyDown(KeyCode.Return) && TextUI.text != "")
            {
                // playerText holds the typed text only for the CreateWordAttack call and is
                // cleared right after.
                player.ChangeState(player.Attacking);
                player.playerText = TextUI.text;
                player.CreateWordAttack();
                player.playerText = "";
                inputUI.GetComponent<InputField>().Select();
                inputUI.GetComponent<InputField>().text = "";
                DisplayInput(false);
            }
            //else any text is being inputed, display the input field UI. 
            else if (Input.anyKeyDown)
            {
                // Any key other than arrows or Enter opens and focuses the input field, so the
                // typing lands in it.
                inputUI.GetComponent<InputField>().ActivateInputField();
                DisplayInput(true);
            }
            // Every frame without arrow keys ends in Idle, including the frame an attack is fired.
            player.ChangeState(player.Idle);
        }
    }

    /// <summary>
    /// Public function that displays the input ui when called
    /// </summary>
    public void DisplayInput(bool show)
    {
        inputUI.SetActive(show);
    }
}
