/*
 * Moves an enemy soldier with a NavMeshAgent and its Animator in two phases. While wandering, it
 * walks to points given through set_next_firing_pos, plays one of two alternating look animations
 * on arrival, then asks position_distributor for the next point. After start_firing, it runs
 * between firing points from dest_positions, either crouching behind a blocker or running to a
 * pillar's spot, and after fifteen counts asks for another point. Update checks distances every
 * fifth frame and reads animator state tags to tell when an animation has started or finished. It
 * stops for good once enemy_damage reports death.
 */
using UnityEngine;
using UnityEngine.AI;

public class enemy_movement1 : MonoBehaviour 
{
    public Animator anim;
    Transform player_look_pos;
    position_distributor pos_dest;
    dest_positions dest_positions_script;
    enemy_damage en_dam;

    Vector3 target_point_wand;
    Vector3 target_point_firing;

    NavMeshAgent navmesh;

    bool stop_next_pos;

    int counter = 0;
    int counter_firing_mode=0;
    int counter_pillar=0;

    /// <summary>
    /// Index of the point now held from each source, -1 when none; it is passed back with each
    /// request so the source can release it.
    /// </summary>
    int recieve_pos_wand = -1;
    int recieve_pos_firing=-1;

    bool seeing_around;
    bool is_soldier_dead;

    
    /// <summary>
    /// Reset to true on each new firing phase so the soldier turns to the player only once, on the
    /// first shot of that phase.
    /// </summary>
    bool firsttime_look_towards_player_bool = true;

    bool crouching;

    int fifteen_times;

    bool is_first_firing_mode = true;

    bool firing_mode_activated = false;

    /// <summary>
    /// Picks the look animation: 0 plays look_here_there, 1 plays idle_look; it flips after each
    /// finished look.
    /// </summary>
    int altering_look_here_there;

    Transform target_transform;
    Transform target_transform_for_firing;

    bool pillar_bool;

    target_properties target_pro_script;

    int fifteen_times_pillar;

    /// <summary>
    /// Ensures the pillar's new destination is fetched and set only once per pillar cycle.
    /// </summary>
    bool one_time;

    bool pillar_check;

    Transform rec_pos_pillar;
    // Use this for initialization
    void Start ()
    {
        anim = GetComponentInChildren<Animator>();
        navmesh = GetComponent<NavMeshAgent>();
        en_dam = gameObject.GetComponent<enemy_damage>();
        pos_dest = GameObject.FindGameObjectWithTag("dest_wand").GetComponent<position_distributor>();
        player_look_pos = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();

        // Caches dest_positions now so a later start_firing call doesn't have to look it up.
        get_destination_position_script(); //next we get the script of the section of firing

        // Requests the first wander point; -1 means nothing is held yet.
        pos_dest.get_random_position(this,recieve_pos_wand);

    }

    // Update is called once per frame
    void Update()
    {
        // Reacts to death once: is_soldier_dead latches, and every later frame returns before any
        // movement logic.
        if (en_dam.is_dead)
        {
            if (!is_soldier_dead)
            {
                is_soldier_dead = true;
                stop_nav_mesh();
            }
        }

        if (is_soldier_dead)
        {
            return;
        }

        counter++;
        // Distance checks run on every fifth frame only; counter counts frames.
        if (counter >= 5)
        {
            counter = 0;
            float dist = Vector3.Distance(transform.position, target_point_wand);
            // Within 1 unit of the wander point: stops the agent and starts the chosen look
            // animation. seeing_around is set only after the animator has actually entered the
            // tagged state, so the exit check below can't fire before the animation begins.
            if (dist <= 1f && !seeing_around && !firing_mode_activated)
            {
                navmesh.ResetPath();
                navmesh.Stop();
                if (altering_look_here_there == 0)
                {
                    anim.SetBool("look_here_there", true);
                }
                else if (altering_look_here_there == 1)
                {
                    anim.SetBool("idle_look", true);
                }
                if (altering_look_here_there == 0)
                {
                    if (anim.GetCurrentAnimatorStateInfo(0).IsTag("look_here_there_tag"))
                    {
                        seeing_around = true;
                    }
                }
                else if (altering_look_here_there == 1)
                {
                    if (anim.GetCurrentAnimatorStateInfo(0).IsTag("idle_look_tag"))
                    {
                        seeing_around = true;
                    }
                }
            }
        }

        if (altering_look_here_there == 0)
        {
            if (seeing_around)
            {
                // Once the animator leaves the look state, the look is over: the animation flips
                // to the other one and a new wander point is requested.
                if (!anim.GetCurrentAnimatorStateInfo(0).IsTag("look_here_there_tag"))
                {
                    seeing_around = false;
                    anim.SetBool("look_here_there", false);
                    altering_look_here_there++;
                    pos_dest.get_random_position(this, recieve_pos_wand);
                }
            }
        }
        else if (altering_look_here_there == 1)
        {
            if (seeing_around)
            {
                if (!anim.GetCurrentAnimatorStateInfo(0).IsTag("idle_look_tag"))
                {
                    seeing_around = false;
                    anim.SetBool("idle_look", false);
                    altering_look_here_there = 0;
                    pos_dest.get_random_position(this, recieve_pos_wand);
                }
            }
        }

        ///////////////////////////////*********************** FIRING MODE activated
        counter_firing_mode++;

        if (counter_firing_mode >= 5)
        {
            counter_firing_mode = 0;
            float dist_fired = Vector3.Distance(transform.position, target_point_firing);
            // Within 1 unit of the firing point while not yet crouching: a blocker point makes the
            // soldier crouch and fire, a pillar point sets pillar_bool once the idle_for_pillar
            // state is reached. The target_properties flags decide which branch runs.
            if (dist_fired <= 1f && !crouching && target_transform_for_firing != null)
            {
                navmesh.ResetPath();
                navmesh.Stop();
                anim.SetBool("after_fire_simple_run", false);
                anim.SetBool("scared_run", false);
                if (target_transform_for_firing.GetComponent<target_properties>().is_blocker)
                {
                    anim.SetBool("crouch", true);
                    anim.SetBool("one_frame", true);
                    anim.SetBool("after_fire_simple_run", false);
                }
                if (target_transform_for_firing.GetComponent<target_properties>().is_pillar)
                {
                    //now code for attacking from pillars
                    target_pro_script = target_transform_for_firing.GetComponent<target_properties>();
                    anim.SetBool("crouch", false);
                    anim.SetBool("idle_pillar", true);
                    navmesh.ResetPath();
                    navmesh.Stop();
                    if (anim.GetCurrentAnimatorStateInfo(0).IsTag("idle_for_pillar"))
                    {
                        pillar_bool = true;
                    }
                }

                // crouching is set only after the animator reaches the firing state; the crouching
                // block below then counts one firing cycle when that state ends.
                if (anim.GetCurrentAnimatorStateInfo(0).IsTag("firing_stand_tag"))
                {
                    crouching = true;
                }
            }
        }
        if (pillar_bool)
        {
            // Starts the run from the pillar to the spot the pillar gives, once per cycle.
            if (!one_time)
            {
                rec_pos_pillar = target_pro_script.get_pillar_new_destination();
                navmesh.ResetPath();
                navmesh.SetDestination(rec_pos_pillar.position);
                navmesh.Resume();
                anim.SetBool("idle_pillar", false);
                anim.SetBool("after_pillar_run", true);
                one_time = true;
            }
        }

        counter_pillar++;
        if (counter_pillar >= 5)
        {
            // counter_pillar resets only while pillar_bool is set, so otherwise it keeps climbing
            // and the first check comes on the first frame after pillar_bool turns on.
            if (pillar_bool)
            {
                counter_pillar = 0;
                float dist_pillar = Vector3.Distance(transform.position, rec_pos_pillar.position);
                // Within 2 units of the pillar spot: faces the player, stops, and starts pillar
                // firing.
                if (dist_pillar < 2f && pillar_bool)
                {
                    gameObject.transform.LookAt(player_look_pos);
                    navmesh.ResetPath();
                    navmesh.Stop();
                    anim.SetBool("after_pillar_run", false);
                    //now trigger parameter to start fire;
                    anim.SetBool("start_fire_for_pillar", true);
                    anim.SetBool("one_frame", true);
                }

                if (anim.GetCurrentAnimatorStateInfo(0).IsTag("firing_stand_tag"))
                {
                    pillar_check = true;
                }
            }
        }

        if (pillar_bool && pillar_check)
        {
                // Counts one step on each frame, after the firing state was reached, on which the
                // animator isn't in the firing state.
                if (!anim.GetCurrentAnimatorStateInfo(0).IsTag("firing_stand_tag"))
                {
                print("print for fire, for pillar");
                if (firsttime_look_towards_player_bool)
                {
                    gameObject.transform.LookAt(player_look_pos);
                    firsttime_look_towards_player_bool = false;
                }

                fifteen_times_pillar++;
                anim.SetBool("crouch", false);

            }
        }


        // After 15 counts the pillar flags are cleared and a new firing point is requested,
        // handing back the held index.
        if (fifteen_times_pillar == 15)
        {
            anim.SetBool("one_frame", false);
            fifteen_times_pillar = 0;
            anim.SetBool("start_fire_for_pillar", false);
            anim.SetBool("after_fire_simple_run", true);

            navmesh.speed = 4f;
            pillar_bool = false;
            one_time = false;
            pillar_check = false;
            dest_positions_script.get_random_position_for_firing(this, recieve_pos_firing);
        }



        //if it is crouching then *CRITICAL*
        if (crouching)
        {
            // Counts one firing cycle when the animator leaves the firing state and clears
            // crouching. Another count needs the 5-frame check to find the soldier in the firing
            // state again.
            if (!anim.GetCurrentAnimatorStateInfo(0).IsTag("firing_stand_tag"))
            {
                if (firsttime_look_towards_player_bool)
                {
                    gameObject.transform.LookAt(player_look_pos);
                    firsttime_look_towards_player_bool = false;
                }

                print("print for fire, for blocker");
                fifteen_times++; // it is a counter that keeps track of 15 time fires
                crouching = false;
                anim.SetBool("crouch", false);

            }
        }
        // After 15 firing cycles the soldier runs at speed 4 to a newly requested firing point.
        if (fifteen_times == 15)
        {
            anim.SetBool("one_frame", false);
            
            fifteen_times = 0;

            anim.SetBool("start_fire_for_pillar", false);
            anim.SetBool("after_fire_simple_run", true);

            navmesh.speed = 4f;
            crouching = false;
            anim.SetBool("after_fire_simple_run", true);
            dest_positions_script.get_random_position_for_firing(this, recieve_pos_firing);
        }
    }

    void move_next_target()
    {
        // stop_next_pos is set by start_firing, so wander moves stop once firing mode begins.
        if (!stop_next_pos)
        {
            navmesh.SetDestination(target_transform.position);
            navmesh.Resume();

            // Stored so the 5-frame check can measure arrival at this point.
            target_point_wand = target_transform.position;
        }
    }
    
    /// <summary>
    /// Runs 0.1 s after set_next_firing_pos_for_firing through Invoke. It clears crouching so the
    /// arrival check can run again at the new point.
    /// </summary>
    void move_firing_positions()
    {
        if (firing_mode_activated)
        {
            anim.SetBool("scared_run", true);
        }

        anim.SetBool("crouch", false);
        navmesh.SetDestination(target_transform_for_firing.position);
        crouching = false;
        navmesh.Resume();

        target_point_firing = target_transform_for_firing.position;
    }
    /// <summary>
    /// Acts only when the agent has a path. On a dead soldier it also disables and destroys the
    /// agent and disables this component.
    /// </summary>
    public void stop_nav_mesh()
    {
        if (navmesh != null)
        {
            if (navmesh.hasPath)
            {
                navmesh.Stop();
                navmesh.ResetPath();
                if (en_dam.is_dead)
                {
                    navmesh.enabled = false;
                    Destroy(navmesh);
                    this.enabled = false;
                }
            }
        }
        
    }

    /// <summary>
    /// Enters firing mode. Only the first call requests a firing point; later calls just reset
    /// animator flags and the look-at-player flag.
    /// </summary>
    public void start_firing()
    {
        anim.SetBool("after_fire_simple_run", false);
        anim.SetBool("look_here_there", false);
        anim.SetBool("idle_look", false);
        anim.SetBool("scared_run", true);
        firsttime_look_towards_player_bool = true;
        firing_mode_activated = true;

        stop_next_pos = true;
        if (!anim.GetCurrentAnimatorStateInfo(0).IsTag("hit_tag"))
        {
            anim.SetBool("scared_run", true);
        }

        if (is_first_firing_mode)
        {
            get_destination_position_script(); //next we get the script of the section of firing
            is_first_firing_mode = false;
            firsttime_look_towards_player_bool = true;

            dest_positions_script.get_random_position_for_firing(this, recieve_pos_firing);
        }
    }

    //This function will set the next target position
    public void set_next_firing_pos(Transform next_position, int next_point_index)
    {
        // Wander points that arrive after firing mode starts are ignored.
        if (!firing_mode_activated)
        {
            target_transform = next_position;
            recieve_pos_wand = next_point_index;
            move_next_target();
        }
    }
    public void set_next_firing_pos_for_firing(Transform next_position, int next_point_index)
    {
        target_transform_for_firing = next_position;
        // Storing the index lets the next request to dest_positions free this point.
        recieve_pos_firing = next_point_index;
        Invoke("move_firing_positions", 0.1f);
    }

    /// <summary>
    /// Finds dest_positions by tag only on the first call, then keeps it.
    /// </summary>
    public void get_destination_position_script()
    {
        if (dest_positions_script == null)
        {
            dest_positions_script = GameObject.FindGameObjectWithTag("dest_pos").GetComponent<dest_positions>();
        }
    }
    
    /// <summary>
    /// Halts and clears the agent's path but leaves the agent and this component enabled.
    /// </summary>
    public void golden_shot_stop_navmesh_agent()
    {
        navmesh.ResetPath();
        navmesh.Stop();
    }
}
