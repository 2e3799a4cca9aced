/*
 * Shows a message as pages split on '%', typing each page into a sprite text one character at a
 * time and letting taps skip or advance. SetMessage resets the state and splits the text,
 * FixedUpdate appends characters while isStop is false, and OnTap completes the current page,
 * starts the next one or, once isFinish is set, raises Completed. count, index, isStop and
 * isFinish are shared by the tap handler and the frame loop, so both must agree on them.
 */
using UnityEngine;
using System;

public class ConversationView : MonoBehaviour
{
    private const float windowBottomPadding = 10;
    private const float textOffsetY = 8;

    [SerializeField]
    private SpriteText dialogText = null;

    [SerializeField]
    private UIButton tapButton = null;

    [SerializeField]
    private SimpleSprite modalScreen = null;

    [SerializeField]
    private UISlicedSprite window = null;
    
    /// <summary>
    /// fps counts fixed steps since the last typed character. When it reaches fpsRate, one
    /// character is added and fps restarts at 1, so a character appears every three fixed steps.
    /// </summary>
    private int fpsRate = 3, fps;
    private bool isStop = true;
    private string[] words;
    private int index;
    private bool isFinish = false;
    private char[] typingChar;
    private int count;

    public event Action Completed;

    public Vector2 WindowSize {
        set {
            SetWindow(value);
        }
    }

    public bool Modal {
        set {
            SetModal(value);
        }
    }

    void Awake() {
        this.tapButton.SetInputDelegate(this.OnTap);
    }

    private void SetWindow(Vector2 size)
    {
        this.window.SetSize(size.x, size.y);
        Vector3 position = new Vector3();
        // The window bottom stays at -150 for any height. With a height of 96 the centre is at
        // -(150 - 48) = -102, and -102 - 48 = -150.
        position.y = -(150f - size.y / 2f);
        this.window.transform.localPosition = position;

        var textPosition = new Vector3(-171, -56, -0.02f);
        // The text follows the window top. A height of 96 gives y = -56, and a height of 46 gives
        // y = -106.
        textPosition.y = -(152f - size.y);
        this.dialogText.transform.localPosition = textPosition;
    }

    // モード切り替え
    private void SetModal(bool modal)
    {
        this.modalScreen.Hide(!modal);
        Utility.SetActiveRecursively(this.modalScreen.gameObject, modal);
    }

    private void RaiseCompleted()
    {
        if (Completed != null) {
            Completed();
        }
    }

    void OnTap(ref POINTER_INFO ptr)
    {
        // Every tap resets the character cursor. Before the last page, a tap while typing shows
        // the whole page at once, and a tap after typing clears the text and moves to the next
        // page.
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            count = 0;
            if (words != null) {
                if (!isFinish) {
                    if (index < words.Length - 1) {
                        if (!isStop) {
                            dialogText.Text = words[index];
                            isStop = true;
                        } else {
                            dialogText.Text = string.Empty;
                            index++;
                            isStop = false;
                        }
                    } else {
                        // On the last page a tap shows the full page and marks the message
                        // finished, so the next tap raises Completed.
                        index = words.Length - 1;
                        dialogText.Text = words[index];
                        isStop = true;
                        isFinish = true;
                    }
                } else {
                    this.RaiseCompleted();
                }
            }
        }
    }

    void FixedUpdate()
    {
        if (!isStop && fps >= fpsRate && words != null) {
            // An empty page adds no character and ends at once.
            if (count < words[index].Length) {
                this.dialogText.Text += words[index].ToCharArray()[count];
            }
            // With the page "ab", 'a' is typed at count 0 and 'b' at count 1, where 1 >= 2 - 1
            // stops typing. Finishing the last page sets isFinish without a tap.
            if (count >= words[index].ToCharArray().Length - 1) {
                isStop = true;
                count = 0;
                if (index == words.Length - 1) {
                    isFinish = true;
                }
            } else {
                count++;
            }
            fps = 0;
        }
        fps++;
    }

    public void SetMessage(string txt)
    {
        Reset();
        // Reset runs first so typing starts again from page 0. A null txt throws at Split, and
        // text without '%' becomes a single page.
        words = txt.Split('%');
    }


    public void Reset()
    {
        dialogText.Text = string.Empty;
        isFinish = false;
        index = 0;
        count = 0;
        // With isStop false, FixedUpdate begins typing as soon as fps reaches the rate.
        isStop = false;
    }
}
