/*
 * Sets the scene's skybox, ambient light and fog at start by choosing one index that is shared
 * between skyboxes and ambient_color. The index is random by default. The random_after and
 * public_seq modes can replace it with a per-level entry from public_seq_array, indexed by
 * GameManager.level_no. fog_settings can be called later to draw a new fog density.
 */
using UnityEngine;

public class env_start_meta : MonoBehaviour 
{
    public enum start_effects {random, random_after, public_seq, seq};

    public start_effects start_effects_type;

    /// <summary>
    /// skyboxes and ambient_color are read at the same index, so ambient_color needs at least as
    /// many entries as skyboxes.
    /// </summary>
    public Material[] skyboxes;
    public Color[] ambient_color;

    int[] seq_array;

    public int[] public_seq_array;

    public int random_after_no;

    /// <summary>
    /// Fog density is drawn between these two bounds, for example 0.0025.
    /// </summary>
    float fog_intial_value = 0.002f;
    float fog_final_value = 0.003f;

    public enum fog_checker {use_fog,no_fog} //if use fog, the it will apply fog else no fog will be put

    public fog_checker fog_value;

    public Light dir_light;
    // Use this for initialization
    void Start ()
    {
        int counter;
        // Random.Range with ints excludes the upper bound, so with 4 skyboxes counter is 0 to 3.
        counter = Random.Range(0, skyboxes.Length);
        

        if (start_effects_type == start_effects.random)
        {
            // A null skybox entry keeps the current skybox, but the ambient colour at that index
            // is still applied.
            if (skyboxes[counter] != null)
            {
                RenderSettings.skybox = skyboxes[counter];
            }

            RenderSettings.ambientLight = ambient_color[counter];
            if (fog_value == fog_checker.use_fog)
            {
                RenderSettings.fogColor = ambient_color[counter];
                RenderSettings.fogDensity = Random.Range(fog_intial_value, fog_final_value);
                if (GameObject.FindGameObjectWithTag("env") != null)
                {
                    // An environment whose array_start_pos has should_not_fog set forces density
                    // down to the lower bound, 0.002.
                    if (GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>().should_not_fog)
                    {
                        RenderSettings.fogDensity = fog_intial_value;
                    }
                }
            }
        }
        else if (start_effects_type == start_effects.random_after)
        {
            // Uses the level's fixed entry only up to random_after_no and while the array has one.
            // For example, with random_after_no 3, level 2 uses public_seq_array[2] and level 5
            // stays random.
            if (GameManager.level_no <= random_after_no && GameManager.level_no < public_seq_array.Length)
            {
                counter = public_seq_array[GameManager.level_no];
            }
            if (skyboxes[counter] != null)
            {
                RenderSettings.skybox = skyboxes[counter];
            }

            RenderSettings.ambientLight = ambient_color[counter];
            // Only this mode also tints the directional light.
            if (dir_light != null)
            {
                dir_light.color = ambient_color[counter];
            }
            if (fog_value == fog_checker.use_fog)
            {
                RenderSettings.fogColor = ambient_color[counter];
                RenderSettings.fogDensity = Random.Range(fog_intial_value, fog_final_value);
                if (GameObject.FindGameObjectWithTag("env") != null)
                {
                    if (GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>().should_not_fog)
                    {
                        RenderSettings.fogDensity = fog_intial_value;
                    }
                }
            }
        }
        else if (start_effects_type == start_effects.public_seq)
        {
            if (GameManager.level_no < public_seq_array.Length)
            {
                // An entry of -1 keeps the random index for that level.
                if (public_seq_array[GameManager.level_no] != -1)
                {
                    counter = public_seq_array[GameManager.level_no];
                }
            }
            
            if (skyboxes[counter] != null)
            {
                RenderSettings.skybox = skyboxes[counter];
            }

            RenderSettings.ambientLight = ambient_color[counter];
            if (fog_value == fog_checker.use_fog)
            {
                RenderSettings.fogColor = ambient_color[counter];
                // This mode doesn't check should_not_fog. With seq selected, no branch matches and
                // Start changes no render setting.
                RenderSettings.fogDensity = Random.Range(fog_intial_value, fog_final_value);   
            }
        }
    }

    public void fog_settings()
    {
        // Draws a new density in the same range without touching fog colour.
        if (fog_value == fog_checker.use_fog)
        {
            RenderSettings.fogDensity = Random.Range(fog_intial_value, fog_final_value);
        }
    }
    //this ^^ fog function will be called from another script
}
