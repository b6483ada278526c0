/*
 * Moves a gun sprite with the pointer, fires on each press while ammunition remains, and keeps the
 * score, hits, shots fired, accuracy and a stored high score on screen in GUIText fields. Update
 * reads input every frame and starts ShootAnim for each shot. ShootAnim hit-tests the press point,
 * updates the counters and starts ReloadAnim when the clip empties. The score is static, so every
 * instance shares it and it outlives scene loads until something resets it. The high score is kept
 * in PlayerPrefs under a key ending in num, which gives each level its own record.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Move1 : MonoBehaviour
{
    public float speed;

    public float rotationSpeed;

    private Vector3 pos;

    private Quaternion qTo;

    public bool down;

    public float yThreshold;

    public bool bounry;

    public Texture2D shootGun;

    public Texture2D gun;

    public GUITexture playerGun;

    public AudioClip shootSound;

    public AudioClip reloadSound;

    public int bullets;

    public Texture2D[] reload;

    public Animator animator;

    public GUIText scoreText;

    [NonSerialized]
    public static int score;

    private int highScore;

    public GUIText bulletText;

    public GUIText highScoreText;

    public int shots;

    public GUIText killsText;

    public int counter;

    public int accuracy;

    public GUIText accuracyText;

    public GUIText shotsText;

    public int num;

    public Move1()
    {
        this.speed = 1.5f;
        this.rotationSpeed = 90f;
        this.bullets = 15;
    }

    public virtual void Start()
    {
        this.highScore = PlayerPrefs.GetInt("highScore" + this.num);
        this.pos = base.transform.position;
        this.qTo = base.transform.rotation;
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            UnityEngine.Application.LoadLevel("SceneSelection");
        }
        if (Input.GetMouseButtonDown(0))
        {
            this.pos.y = Mathf.Clamp(Input.mousePosition.y, 5f, 172f);
            this.pos.x = Input.mousePosition.x;
            this.down = true;
            this.pos.z = base.transform.position.z - Camera.main.transform.position.z;
            this.pos = Camera.main.ScreenToWorldPoint(this.pos);
            // ReloadAnim sets bullets to -1, so no shot can start while the reload animation is
            // still playing.
            if (this.bullets > 0)
            {
                this.StartCoroutine(this.ShootAnim());
            }
            // On each press, the stored record is overwritten whenever it is zero or below the
            // current score.
            if (this.highScore == 0)
            {
                this.highScore = Move1.score;
                PlayerPrefs.SetInt("highScore" + this.num, this.highScore);
            }
            else if (this.highScore < Move1.score)
            {
                this.highScore = Move1.score;
                PlayerPrefs.SetInt("highScore" + this.num, this.highScore);
            }
        }
        // The label is read back every frame, so it always shows the stored value, including one
        // saved just above.
        this.highScore = PlayerPrefs.GetInt("highScore" + this.num);
        this.highScoreText.text = this.highScore.ToString("f0");
        if (Input.GetMouseButtonUp(0))
        {
            this.down = false;
        }
        if (this.down)
        {
            this.pos.x = this.pos.x + 4.2f;
            if (!(base.transform.position.y > 0.7f))
            {
                this.pos.y = this.pos.y + this.yThreshold;
            }
            // The position is a fraction of the screen size: on an 800 by 480 screen, a pointer at
            // (400, 140) gives x 0.58 and y 0.5, and y is capped at 0.7.
            float y = Mathf.Clamp((Input.mousePosition.y + 100f) / Screen.height, 0f, 0.7f);
            Vector3 vector = new Vector3();
            vector.x = Input.mousePosition.x / Screen.width + 0.08f;
            vector.y = y;
            vector.z = 10f;
            base.transform.position = vector;
        }
    }

    public virtual IEnumerator ShootAnim()
    {
        // The first part of the coroutine runs inside the Update call that started it, so the
        // press that fired the shot is still seen here.
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Collider2D hitCollider = Physics2D.OverlapPoint(mousePosition);
            // Only a collider tagged Enemy counts as a hit; a hit sets the enemy animator's Hurt
            // value and adds 100 to the score.
            if (hitCollider != null && hitCollider.transform.tag == "Enemy")
            {
                this.animator = (Animator) hitCollider.gameObject.GetComponent("Animator");
                this.animator.SetInteger("Hurt", 1);
                this.shots++; //add to our kill rate
                this.killsText.text = shots.ToString("f0");
                score += 100;
                this.scoreText.text = score.ToString("f0");
                this.animator.SetInteger("Hurt", 1);
            }
        }
        this.bullets--;
        this.counter++; //count bullets
        shotsText.text = counter.ToString("f0");
        // This is a whole-number percentage of hits over shots. counter was just incremented, so
        // it is at least 1; for example, 3 hits in 4 shots give 75.
        accuracy = shots * 100 / counter; //calculate accuracy
        accuracyText.text = accuracy.ToString("f0");
        this.playerGun.texture = this.shootGun;
        this.audio.PlayOneShot(this.shootSound);
        // The firing texture shows for 0.02 seconds before the normal gun texture returns.
        yield return new WaitForSeconds(0.02f);
        this.playerGun.texture = this.gun;
        this.bulletText.text = this.bullets.ToString("f0");
        if (this.bullets == 0)
        {
            this.StartCoroutine(this.ReloadAnim());
        }
    }

    public virtual IEnumerator ReloadAnim()
    {
        this.bullets = -1;
        this.audio.PlayOneShot(this.reloadSound);
        int i = 0;
        // Each reload frame shows for 0.03 seconds. After the last one, the clip is refilled to
        // 15, whatever starting count was set in the inspector.
        while (i < this.reload.Length)
        {
            this.playerGun.texture = this.reload[i];
            yield return new WaitForSeconds(0.03f);
            i++;
        }
        this.playerGun.texture = this.gun;
        this.bullets = 15;
        this.bulletText.text = this.bullets.ToString("f0");
    }

    public virtual void OnMouseDown()
    {
    }

    public virtual void Main()
    {
    }
}
