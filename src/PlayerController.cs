using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Moves the player directly with A and D and jumps with physics force. Animator "State" is 0 for
/// idle, 1 for walking and 2 for jumping.
/// </summary>
public class PlayerController : MonoBehaviour
{
    private SpriteRenderer rd;
    private Animator anim;
    private Rigidbody2D player;
    [SerializeField] private float walkSpeed = 10;
    private float speed = 0;
    public bool isGorunded = false;
    [SerializeField] private float jumpForce = 10;
    private bool movedInThisFrame = false;
    public bool playable = true;
    private float deadTime = 0.0f;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        player = GetComponent<Rigidbody2D>();
        rd = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        movedInThisFrame = false;
        if (playable)
        {
            speed = walkSpeed;
            // In the air the player moves at a third of the speed, so a walkSpeed of 10 gives
            // about 3.33.
            if (!isGorunded) speed = walkSpeed / 3;


            // D is checked first, so holding both keys moves right.
            if (Input.GetKey(KeyCode.D))
            {
                movedInThisFrame = true;
                transform.position += new Vector3(speed * Time.deltaTime, 0, 0);
                rd.flipX = false;
            }
            else if (Input.GetKey(KeyCode.A))
            {
                movedInThisFrame = true;
                transform.position -= new Vector3(speed * Time.deltaTime, 0, 0);
                rd.flipX = true;
            }

            if (isGorunded)
            {
                if (Input.GetKeyDown(KeyCode.Space))
                {
                    anim.SetInteger("State", 2);
                    player.AddForce(new Vector2(0, jumpForce));
                    // This is cleared at once so later Space presses add no force until a Floor
                    // collision sets it again.
                    isGorunded = false;

                }
                else
                {
                    // The walk and idle states are only set on the ground, so the jump state stays
                    // through the air.
                    if (movedInThisFrame)
                    {
                        anim.SetInteger("State", 1);
                    }
                    else
                    {
                        anim.SetInteger("State", 0);
                    }
                }
            }
        }
        else
        {
            // Detach the camera so it does not follow the knocked-back body. This branch runs
            // every frame while playable is false; the level reloads 2 seconds after the first.
            Camera.main.transform.SetParent(null);
            player.AddForce(new Vector2(-19000, 19000));
            player.AddTorque(190000);
            deadTime += Time.deltaTime;
            if (deadTime >= 2) SceneManager.LoadScene("Level_1");
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        // Only objects tagged "Floor" ground the player. Touching a wall leaves isGorunded false.
        if (coll.gameObject.tag.Equals("Floor")) isGorunded = true;
        movedInThisFrame = true;
    }

    void OnCollisionExit2D(Collision2D coll)
    {
        // Leaving a Floor, by a jump or off its edge, ends grounding.
        if (coll.gameObject.tag.Equals("Floor")) isGorunded = false;
    }
}
