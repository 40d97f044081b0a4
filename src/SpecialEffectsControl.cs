/*
 * Plays a sprite-name animation on sprite by showing PreName followed by frame numbers 1 to count,
 * and can also spin rollsprite in 30-degree steps with iTween. Both advance only while activeSE is
 * set, and ReSetTi restarts them and sets activeSE.
 */
using UnityEngine;

public class SpecialEffectsControl : MonoBehaviour
{
    public UISprite sprite;
    public string PreName;
    public int start;
    public int end;
    public int count;
    public bool loop;
    public float delay;
    public float pertime;
    public bool staylastframe;
    public UISprite rollsprite;
    public float rollspeed;

    private float time;
    private float totaltime;
    private int current;

    private float rolltime;
    private float rolltotaltime;
    private int rollcurrent;

    public bool autoreset;
    public bool activeSE;

    float[] rotate = new float[12] { 30, 60, 90, 120, 150, 180, 210, 240, 270, 300, 330, 360 };
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame

    void Update()
    {
        if (activeSE)
        {
            if (sprite != null)
            {
                time += Time.deltaTime;

                // Frame k is shown once time passes delay plus (k-1)*pertime. With delay 0.5 and
                // pertime 0.1, frames 1, 2 and 3 appear after 0.5, 0.6 and 0.7 seconds, with at
                // most one frame per Update.
                if (time > totaltime + delay && current < count)
                {
                    totaltime += pertime;

                    sprite.spriteName = string.Format(PreName + (++current));

                }

                if (current == count)
                {
                    sprite.spriteName = string.Format(PreName + count);
                }

                // Looping forces staylastframe on and, after the last frame, restarts at frame 1
                // rather than at start.
                if (loop)
                {
                    staylastframe = true;
                    if (current == count)
                    {
                        time = 0;
                        totaltime = 0;
                        current = 0;
                    }
                }

                if (!loop && !staylastframe)
                {
                    // With count 3, pertime 0.1 and delay 0.5, the sprite is cleared after 0.8
                    // seconds.
                    if (time > count * pertime + delay)
                        sprite.spriteName = string.Empty;
                }

                if (autoreset)
                {
                    if (time > count * pertime + delay)
                    {
                        ReSetTi(false);
                        // After the same span, autoreset rewinds through ReSetTi(false), which
                        // shows the start frame, and then hides the GameObject.
                        gameObject.SetActive(false);
                    }
                }
            }


            if (rollsprite != null)
            {
                rolltime += Time.deltaTime;
                if (rolltime > rolltotaltime)
                {
                    rolltotaltime += rollspeed;
                    // The index wraps every 12 steps, so the 13th step tweens back to -30 degrees.
                    // Each tween lasts rollspeed, the same as the interval between steps.
                    int rollangi = (rollcurrent++) % 12;
                    iTween.RotateTo(rollsprite.gameObject, iTween.Hash("z", -rotate[rollangi], "islocal", true, "time", rollspeed, "easetype", iTween.EaseType.linear));
                }
            }
        }
    }

    public void ReSetTi(bool b)
    {
        activeSE = b;
        time = 0;
        totaltime = 0;
        current = 0;
        if (sprite != null)
            sprite.spriteName = string.Format(PreName + start);
        rolltime = 0;
        rolltotaltime = 0;
        rollcurrent = 0;
    }

}
