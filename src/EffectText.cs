using UnityEngine;

/// <summary>
/// Effect text start logo evvania
/// </summary>
public class EffectText : MonoBehaviour
{
    /// <summary>
    /// Shows the text as random characters and fixes it from the left, one more character every
    /// speedUnlockChar seconds.
    /// </summary>
    public char[] _char;
    private TextMesh _textMesh;
    private int text_Length;
    private int unLock;
    private string originalText;
    public float speedRandomChar;
    public float speedUnlockChar;

    // Use this for initialization
    void Start()
    {
        unLock = 0;
        _textMesh = GetComponent<TextMesh>();
        _char = new char[_textMesh.text.Length];
        text_Length = _textMesh.text.Length;
        originalText = _textMesh.text;
        for (int i = 0; i < text_Length; i++)
        {
            _char[i] = _textMesh.text[i];
        }
        // Replaced right away by the first RandomChar call below.
        _textMesh.text = "      ";
        RandomChar();
        IncreaseUnlock();
    }

    void IncreaseUnlock()
    {
        unLock++;
        // Rescheduled before the check, so the cancel below also removes this pending call. For 8
        // characters and 0.2 s, the full text shows at 1.4 s and both loops stop at 1.6 s.
        Invoke("IncreaseUnlock",speedUnlockChar);
        if (unLock > text_Length)
        {
            CancelInvoke("IncreaseUnlock");
            CancelInvoke("RandomChar");
            // The last refresh may have come before the last unlock, so the text is set whole.
            _textMesh.text = originalText;
        }
    }

    void RandomChar()
    {
        _textMesh.text = string.Empty;

        //random text
        for (int i = 0; i < text_Length; i++)
        {
            // Random.Range with ints excludes the maximum, so the codes run from 65 to 82.
            _char[i] = (char)UnityEngine.Random.Range(65, 83);
        }

        //add not randon text transform
        for (int i = 0; i < text_Length; i++)
        {
            if (unLock > i)
            {
                _char[i] = originalText[i];
            }
        }

        // transform : array to strings
        for (int i = 0; i < text_Length; i++)
        {
            _textMesh.text += _char[i].ToString();
        }

        //invoke
        Invoke("RandomChar",speedRandomChar);
    }


    // Update is called once per frame
    void Update()
    {

    }
}
