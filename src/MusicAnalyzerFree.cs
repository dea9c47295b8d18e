using UnityEngine;

/// <summary>
/// Turns the music's spectrum into a colour: bass (below 250 Hz) red, middle (to 4 kHz) green,
/// treble blue, each the loudest bin of its band times sensitivity.
/// </summary>
public class MusicAnalyzerFree : MonoBehaviour
{
    public static MusicAnalyzerFree instance;
    public float sensitivity = 2;
    AudioSource source;
    float[] spectrum = new float[256];

    void Awake()
    {
        instance = this;
        source = GetComponent<AudioSource>();
    }

    public Color GetColor()
    {
        source.GetSpectrumData(spectrum, 0, FFTWindow.Hanning);
        float bass = 0, middle = 0, treble = 0;
        for (int k = 0; k < spectrum.Length; k++)
        {
            // Bin k is at k x frequency / (2 x bins) Hz.
            float hz = k * source.clip.frequency / (2f * spectrum.Length);
            if (hz < 250)
            {
                bass = Mathf.Max(bass, spectrum[k]);
            }
            else if (hz <= 4000)
            {
                middle = Mathf.Max(middle, spectrum[k]);
            }
            else
            {
                treble = Mathf.Max(treble, spectrum[k]);
            }
        }
        return new Color(bass * sensitivity, middle * sensitivity, treble * sensitivity);
    }
}
