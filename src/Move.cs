/*
 * Drives a 2D player that jumps while grounded and cycles through colours with C. Each colour has
 * a matching tag, and touching a trigger with any other tag pauses time and shows the game-over
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Move : MonoBehaviour
{
    public float jumpForce = 10f;
    public Color[] playerColors =
    {
        Color.red,
        Color.green,
        Color.blue
   };

    public GameObject over;
    public int currentColorIndex;
    private Color currentColor;
    public ParticleSystem particle;

    private Rigidbody2D rb;
    private Animator animator;
    private SpriteRenderer spriteRenderer;
    private bool isGrounded;
    public LayerMask groundLayer;
    public LayerMask BlockLayer;
    
    public string[] curentTag;
    public AudioSource source;
    
    void Start()
    {
        // Time scale persists across scene loads, and a game over sets it to 0.
        Time.timeScale = 1f;
        over.SetActive(false);
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        currentColor = playerColors[currentColorIndex];
        spriteRenderer.color = currentColor;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) && isGrounded)
        {
            rb.velocity = new Vector2(rb.velocity.x, jumpForce);
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            // Wraps the index: with three colours, index 2 becomes 0. curentTag needs an entry for
            // every colour index.
            currentColorIndex = (currentColorIndex + 1) % playerColors.Length;
            currentColor = playerColors[currentColorIndex];
            spriteRenderer.color = currentColor;
            tag = curentTag[currentColorIndex];
            particle.Play();
            particle.startColor = playerColors[currentColorIndex];
            source.Play();
        }

        // The player counts as grounded only when a 0.7-unit downward ray from its pivot hits
        // groundLayer.
        isGrounded = Physics2D.Raycast(transform.position, Vector2.down, 0.7f, groundLayer);
        animator.SetBool("IsGrounded", isGrounded);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // A matching tag lets the player pass through that collider until it exits, while any
        // other tag ends the run.
        if (other.gameObject.tag == tag)
        {
            Physics2D.IgnoreCollision(rb.GetComponent<Collider2D>(), other, true);
        }
        else
        {
            over.SetActive(true);
            Time.timeScale = 0f;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == tag)
        {
            Physics2D.IgnoreCollision(rb.GetComponent<Collider2D>(), other, false);
        }
    }
}
