/*
 * Applies a random weather state to a level when the Weather PlayerPrefs key exists and a Rain
 * object is present, and otherwise destroys itself. Start caches the light, audio script and time
 * scale. A coroutine then waits briefly, picks one of five states and sets the directional light
 * intensity, and non-rain states destroy the object afterwards. The two rain states also play rain
 * audio and start a self-repeating thunder coroutine that flashes the light, while
 * Dim_ThunderLights and AnotherLight start each other to flicker it. All waits are multiples of
 * the frame time divided by the time scale captured at Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelEffects_Scr : MonoBehaviour
{
    float t_Scale;
    string nowScene;
    float thunderTimer;
    Light dir_Light;
    float thunder_Intensity;
    float origLight_Intensity;

    AudioEffects_Scr audioEffects_Scr;

    // Use this for initialization
    void Start()
    {
        // Captured once. Every wait divides Time.deltaTime by this value, which gives the real
        // duration of the current frame while the time scale is unchanged.
        t_Scale = Time.timeScale;

        nowScene = SceneManager.GetActiveScene().name;
        thunderTimer = 40;
        dir_Light = GameObject.Find("Directional Light").GetComponent<Light>();
        thunder_Intensity = 2.92f;
        origLight_Intensity = dir_Light.intensity;
        audioEffects_Scr = GameObject.Find("Audio_Effects").GetComponent<AudioEffects_Scr>();

        if (PlayerPrefs.HasKey("Weather"))
        {
            if (GameObject.Find("Rain") != null)
            {
                StartCoroutine(SetUp_Level_Effects());
            }
            else
            {
                Destroy(this.gameObject);
            }
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    IEnumerator SetUp_Level_Effects()
    {
        // Waits about two frames before choosing the weather: at 60 fps and time scale 1 that is 2
        // × 0.0167 ≈ 0.033 seconds.
        yield return new WaitForSeconds(2 * Time.deltaTime / t_Scale);

        // Integer Random.Range excludes the upper bound, so values 0 to 4 each pick one of the
        // five states with equal chance.
        int randWeather = Random.Range(0, 5);
        string weatherType = string.Empty;

        switch (randWeather)
        {
            case 0:
                weatherType = "Normal";
                break;

            case 1:
                weatherType = "Cloudy";
                break;

            case 2:
                weatherType = "Cloudy_Rain";
                break;

            case 3:
                weatherType = "ForestDark";
                break;

            case 4:
                weatherType = "Dark_Rain";
                break;
        }

        SetUpWeather(weatherType);
    }

    void SetUpWeather(string _weatherState)
    {
        // Unity destroys the object at the end of the frame, so the switch below still sets the
        // light for non-rain states before the object is removed.
        if (_weatherState.Contains("Rain") == false)
        {
            Destroy(this.gameObject);
        }

        switch (_weatherState)
        {
            case "Normal":
                DirectionLight_Adjust("NormalDay");
                break;

            case "Cloudy":
                DirectionLight_Adjust("CloudyDay");
                break;

            case "Cloudy_Rain":
                DirectionLight_Adjust("CloudyDay");
                StartThunderEffects();
                break;

            case "ForestDark":
                DirectionLight_Adjust("ForestDark");
                break;

            case "Dark_Rain":
                DirectionLight_Adjust("DarkVery");
                StartThunderEffects();
                break;
        }
    }

    /// <summary>
    /// Any other string leaves the intensity unchanged.
    /// </summary>
    void DirectionLight_Adjust(string _intensity)
    {
        Light dirLight = GameObject.Find("Directional Light").GetComponent<Light>();

        if (_intensity == "NormalDay")
        {
            dirLight.intensity = 1.82f;
        }
        else if (_intensity == "CloudyDay")
        {
            dirLight.intensity = 1.43f;
        }
        else if (_intensity == "ForestDark")
        {
            dirLight.intensity = 1.27f;
        }
        else if (_intensity == "DarkVery")
        {
            dirLight.intensity = 0.64f;
        }
    }

    void LightUpTorch()
    {
        GameObject torch = GameObject.Find("Torch");

        torch.GetComponent<Light>().enabled = true;
        torch.GetComponent<Light>().intensity = 2.59f;
    }

    public void StartThunderEffects()
    {
        audioEffects_Scr.PlayEffect("Rain1");
        StartCoroutine(PlayThunderSound());
    }

    IEnumerator PlayThunderSound()
    {
        // The first delay uses the Start value 40, about 0.67 s at 60 fps. Later delays use
        // 1000–4000 frame lengths, roughly 17 to 67 seconds at 60 fps.
        yield return new WaitForSeconds(thunderTimer * Time.deltaTime / t_Scale);

        thunderTimer = GetRandom_ThunderTimer();
        audioEffects_Scr.thunder1.volume = Random.Range(0.2f, 0.6f);
        audioEffects_Scr.thunder1.pitch = Random.Range(1f, 2f);
        audioEffects_Scr.PlayEffect("Thunder1");

        dir_Light.intensity = thunder_Intensity;
        StartCoroutine(Dim_ThunderLights());
        // Starts itself again, so thunder keeps repeating for as long as this object and its
        // coroutines live.
        StartCoroutine(PlayThunderSound());
    }

    IEnumerator Dim_ThunderLights()
    {
        yield return new WaitForSeconds(10 * Time.deltaTime / t_Scale);

        dir_Light.intensity = origLight_Intensity;

        // Values 0 to 3 start another flash, so each dim step continues the flicker four times in
        // five.
        int anotherLight = Random.Range(0, 5);

        switch (anotherLight)
        {
            case 0:
                StartCoroutine(AnotherLight());
                break;

            case 1:
                StartCoroutine(AnotherLight());
                break;

            case 2:
                StartCoroutine(AnotherLight());
                break;

            case 3:
                StartCoroutine(AnotherLight());
                break;
        }
    }

    IEnumerator AnotherLight()
    {
        yield return new WaitForSeconds(10 * Time.deltaTime / t_Scale);

        int anotherLight = Random.Range(0, 5);

        dir_Light.intensity = thunder_Intensity;

        // Values 0 to 2 dim again and keep the chain going. Values 3 and 4 restore the light and
        // start nothing, which ends this flicker.
        switch (anotherLight)
        {
            case 0:
                StartCoroutine(Dim_ThunderLights());
                break;

            case 1:
                StartCoroutine(Dim_ThunderLights());
                break;

            case 2:
                StartCoroutine(Dim_ThunderLights());
                break;

            case 3:
                StopCoroutine(Dim_ThunderLights());
                dir_Light.intensity = origLight_Intensity;
                break;

            case 4:
                StopCoroutine(Dim_ThunderLights());
                dir_Light.intensity = origLight_Intensity;
                break;
        }
    }

    /// <summary>
    /// Returns a wait measured in frame lengths, not seconds; PlayThunderSound multiplies it by the
    /// frame time.
    /// </summary>
    float GetRandom_ThunderTimer()
    {
        float thunderWaitTime = Random.Range(1000f, 4000f);
        return thunderWaitTime;
    }
}
