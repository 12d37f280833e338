/*
 * Drives two on-screen faces, labelled e and f, from per-frame calls to Loop: each face blinks on
 * a countdown timer and flaps its lip sprite while its own voice AudioSource is playing. Each face
 * keeps its own static timers, step flags and current expression number, and every sprite name is
 * built from that expression number. PlayVoice starts the voice clips for one line and sets both
 * expressions. The timers subtract Time.deltaTime, so Loop must run once per frame for the timing
 * to hold.
 */
using UnityEngine;

public class FaceAnimation
{
    /// <summary>
    /// Current expression for face e; the eye, lip and other sprite names end in this number, e.g.
    /// 3 gives "e_eye_3".
    /// </summary>
    public static int face_number_e = 1;
    public static int eye_close_step_e = 0;
    /// <summary>
    /// Seconds left until the next blink step; it starts at 1, so the first blink comes about one
    /// second in.
    /// </summary>
    public static float next_eye_wait_e = 1.0f;
    public static bool mouth_open_e = true;
    public static float next_mouth_wait_e = 0.2f;
    // ---
    public static int face_number_f = 1;
    public static int eye_close_step_f = 0;
    public static float next_eye_wait_f = 1.0f;
    public static bool mouth_open_f = true;
    public static float next_mouth_wait_f = 0.2f;
    // ---
    public static int[] file_number = new int[] {0,1,6,11,2,7,12,3,8,13,4,9,14,5,10,15};

    public static void Loop()
    {
        eye_action_e();
        eye_action_f();
        lip_action_e();
        lip_action_f();
    }

    /// <summary>
    /// Sets all four sprites of face e at once. If this lands mid-blink, the eye shows open while
    /// eye_close_step_e stays 1, and the next blink step sets the open sprite again.
    /// </summary>
    public static void change_face_e(int expression_number)
    {
        face_number_e = expression_number;
        GameObject.Find("face_e_eye").GetComponent<UISprite>().spriteName = "e_eye_" + face_number_e;
        GameObject.Find("face_e_etc").GetComponent<UISprite>().spriteName = "e_etc_" + face_number_e;
        GameObject.Find("face_e_eyeblow").GetComponent<UISprite>().spriteName = "e_eyeblow_" + face_number_e;
        GameObject.Find("face_e_lip").GetComponent<UISprite>().spriteName = "e_lip_" + face_number_e;
    }

    public static void change_face_f(int expression_number)
    {
        face_number_f = expression_number;
        GameObject.Find("face_f_eye").GetComponent<UISprite>().spriteName = "f_eye_" + face_number_f;
        GameObject.Find("face_f_etc").GetComponent<UISprite>().spriteName = "f_etc_" + face_number_f;
        GameObject.Find("face_f_eyeblow").GetComponent<UISprite>().spriteName = "f_eyeblow_" + face_number_f;
        GameObject.Find("face_f_lip").GetComponent<UISprite>().spriteName = "f_lip_" + face_number_f;
    }

    /// <summary>
    /// Two-step blink: step 0 closes the eye for 0.1 s, then step 1 reopens it and waits a random
    /// interval. Nothing happens until the timer reaches zero or below.
    /// </summary>
    public static void eye_action_e()
    {
        next_eye_wait_e -= Time.deltaTime;
        if (next_eye_wait_e > 0)
        {
            return;
        }
        if (eye_close_step_e == 0)
        {
            eye_close_step_e++;
            next_eye_wait_e = 0.1f;
            GameObject.Find("face_e_eye").GetComponent<UISprite>().spriteName = "e_eye_close_" + face_number_e;
        }
        else if (eye_close_step_e == 1)
        {
            eye_close_step_e = 0;
            // Integer Random.Range excludes 7, so it gives 4, 5 or 6, and integer division by 2
            // turns that into 2, 2 or 3 seconds.
            next_eye_wait_e = Random.Range(4, 7) / 2;
            GameObject.Find("face_e_eye").GetComponent<UISprite>().spriteName = "e_eye_" + face_number_e;
        }
    }

    public static void eye_action_f()
    {
        next_eye_wait_f -= Time.deltaTime;
        if (next_eye_wait_f > 0)
        {
            return;
        }
        if (eye_close_step_f == 0)
        {
            eye_close_step_f++;
            next_eye_wait_f = 0.1f;
            GameObject.Find("face_f_eye").GetComponent<UISprite>().spriteName = "f_eye_close_" + face_number_f;
        }
        else if (eye_close_step_f == 1)
        {
            eye_close_step_f = 0;
            next_eye_wait_f = Random.Range(4, 7) / 2;
            GameObject.Find("face_f_eye").GetComponent<UISprite>().spriteName = "f_eye_" + face_number_f;
        }
    }

    public static void lip_action_e()
    {
        // With no voice playing, the open lip is set again every frame and the mouth timer is not
        // counted down, so it keeps whatever was left when the voice stopped.
        if (!GameObject.Find("voice_e").GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find("face_e_lip").GetComponent<UISprite>().spriteName = "e_lip_" + face_number_e;
            GameObject.Find("face_e_lip").GetComponent<UISprite>().MakePixelPerfect();
            return;
        }
        next_mouth_wait_e -= Time.deltaTime;
        if (next_mouth_wait_e > 0)
        {
            return;
        }
        // Toggles the lip: it stays closed for 0.1 s, then open for a short random time.
        // MakePixelPerfect resizes the sprite because open and closed lips can differ in size.
        if (mouth_open_e)
        {
            GameObject.Find("face_e_lip").GetComponent<UISprite>().spriteName = "e_lip_close_" + face_number_e;
            GameObject.Find("face_e_lip").GetComponent<UISprite>().MakePixelPerfect();
            mouth_open_e = false;
            next_mouth_wait_e = 0.1f;
        }
        else
        {
            GameObject.Find("face_e_lip").GetComponent<UISprite>().spriteName = "e_lip_" + face_number_e;
            GameObject.Find("face_e_lip").GetComponent<UISprite>().MakePixelPerfect();
            mouth_open_e = true;
            // Random.Range(1, 3) gives 1 or 2, so the mouth stays open for 0.1 or 0.2 seconds.
            next_mouth_wait_e = Random.Range(1, 3) / 10f;
        }
    }

    public static void lip_action_f()
    {
        if (!GameObject.Find("voice_f").GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find("face_f_lip").GetComponent<UISprite>().spriteName = "f_lip_" + face_number_f;
            GameObject.Find("face_f_lip").GetComponent<UISprite>().MakePixelPerfect();
            return;
        }
        next_mouth_wait_f -= Time.deltaTime;
        if (next_mouth_wait_f > 0)
        {
            return;
        }
        if (mouth_open_f)
        {
            GameObject.Find("face_f_lip").GetComponent<UISprite>().spriteName = "f_lip_close_" + face_number_f;
            GameObject.Find("face_f_lip").GetComponent<UISprite>().MakePixelPerfect();
            mouth_open_f = false;
            next_mouth_wait_f = 0.1f;
        }
        else
        {
            GameObject.Find("face_f_lip").GetComponent<UISprite>().spriteName = "f_lip_" + face_number_f;
            GameObject.Find("face_f_lip").GetComponent<UISprite>().MakePixelPerfect();
            mouth_open_f = true;
            next_mouth_wait_f = Random.Range(1, 3) / 10f;
        }
    }

    /// <summary>
    /// The speaker code for this line picks which voice sources play. Code 3 plays clips ending in
    /// "a" and "b" on both faces, 1 plays only e, 2 plays only f, and any other value plays
    /// nothing.
    /// </summary>
    public static void PlayVoice(int scene, int number)
    {
        if (Consts.speaker_list[scene][file_number[MainScript.girl_number]][number] == 3)
        {
            Utils.play_se_from_asset("voice_e", "Sound/voice/3_" + scene + "_" + file_number[MainScript.girl_number] + "_" + number + "a");
            Utils.play_se_from_asset("voice_f", "Sound/voice/3_" + scene + "_" + file_number[MainScript.girl_number] + "_" + number + "b");
        }
        else if (Consts.speaker_list[scene][file_number[MainScript.girl_number]][number] == 1)
        {
            Utils.play_se_from_asset("voice_e", "Sound/voice/1_" + scene + "_" + file_number[MainScript.girl_number] + "_" + number);
        }
        else if (Consts.speaker_list[scene][file_number[MainScript.girl_number]][number] == 2)
        {
            Utils.play_se_from_asset("voice_f", "Sound/voice/2_" + scene + "_" + file_number[MainScript.girl_number] + "_" + number);
        }
        // Both expressions are set for every line, whichever face speaks. Entry [0] goes to face e
        // and entry [1] to face f.
        FaceAnimation.change_face_e(Consts.expression_list[scene][file_number[MainScript.girl_number]][number][0]);
        FaceAnimation.change_face_f(Consts.expression_list[scene][file_number[MainScript.girl_number]][number][1]);
    }

}
