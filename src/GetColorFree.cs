/*
 * Colors a UI Text and/or RawImage on this object, and optionally the main camera background, from
 * the MusicAnalyzerFree singleton's color added to basicsColor. Each frame the sum is clamped to
 * 0..1 for every enabled channel, and the result is applied. Then the graphics cross-fade toward
 * that color when isEmissive is set, or toward white otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Material))]

public class GetColorFree : MonoBehaviour
{
    MusicAnalyzerFree analyzer;
    public Text text;
    public RawImage image;

    //параметры взаимодействия с музыкой
    public Color basicsColor = Color.grey;
    public bool useRed = true;
    public bool useGreen = true;
    public bool useBlue = true;

    public bool CameraBGOn;
    Color color,newColor;
    public bool isEmissive;

    // Use this for initialization
    void Start()
    {
        analyzer = MusicAnalyzerFree.instance;
        // Overwrites any reference set in the Inspector with the component on this same object, or
        // null if there is none; the later null checks rely on this.
        text = GetComponent<Text>();
        if (text != null)
        {
            text.color = basicsColor;
        }

        image = GetComponent<RawImage>();
        if (image != null)
        {
            image.color = basicsColor;
        }
    }

    // Update is called once per frame
    void Update()
    {
        GetColorUpdate();
        if (isEmissive)
        {
            GetEmissiveColorUpdate();
        }
        else
        {
            GetNoEmissiveColorUpdate();
        }
    }

    void GetColorUpdate()
    {
        //изменение цвета по артимический операции плюс оганичение
        newColor = analyzer.GetColor() + basicsColor;
        // Clamping runs only for enabled channels. Grey's red of 0.5 plus an analyzer red of 0.7
        // gives 1.2, which becomes 1.
        if (useRed && newColor.r > 1)
        {
            newColor.r = 1;
        }
        else if (useRed && newColor.r < 0)
        {
            newColor.r = 0;
        }
        if (useGreen && newColor.g > 1)
        {
            newColor.g = 1;
        }
        else if (useGreen && newColor.g < 0)
        {
            newColor.g = 0;
        }
        if (useBlue && newColor.b > 1)
        {
            newColor.b = 1;
        }
        else if (useBlue && newColor.b < 0)
        {
            newColor.b = 0;
        }
        // A disabled channel keeps the previous frame's value. Since color is set only here and
        // starts at zero, that channel stays 0. Alpha is always 1 from this constructor.
        color = new Color(useRed ? newColor.r : color.r, useGreen ? newColor.g : color.g, useBlue ? newColor.b : color.b);
        if (text != null)
        {
            text.color = color;
        }
        if (image != null)
        {
            image.color = color;
        }
        if(CameraBGOn)
        {
            Camera.main.backgroundColor = color;
        }
    }

    void GetEmissiveColorUpdate()
    {
        if (text != null)
        {
            // Fades the canvas renderer tint toward color over one second, ignoring time scale and
            // including alpha; it is restarted every frame.
            text.CrossFadeColor(color, 1, true, true);
        }
        if (image != null)
        {
            image.CrossFadeColor(color, 1, true, true);
        }
    }

    void GetNoEmissiveColorUpdate()
    {
        if (text != null)
        {
            // A white tint shows the graphic's own color unchanged.
            text.CrossFadeColor(Color.white, 1, true, true);
        }
        if (image != null)
        {
            image.CrossFadeColor(Color.white, 1, true, true);
        }
    }
}
