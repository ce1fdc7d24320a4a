/*
 * Runs full-screen transition animations frame by frame, driven by static flags that other code
 * sets and clears. Two bumper objects slide from just off-screen to world y 0 and back, and two
 * particle systems follow them. A separate path grows nested objects in phases and then shrinks
 * the third one away. Each sequence steps through moveIn, movePause and moveOut, and waits in the
 * pause until moveUnPause is set from outside. While startTransition or startEndRoundTransition
 * runs, GUIManager.disableTouch is held true, and it is cleared when that sequence finishes.
 */
using UnityEngine;

public class TransitionSystem : MonoBehaviour 
{
    //vertical movement 
    public GameObject leftBumper;
    public GameObject rightBumper;
    /// <summary>
    /// Scratch transform used only to turn viewport points into world positions for the bumpers.
    /// </summary>
    public Transform emptyObject;
    public ParticleSystem topParticle, botParticle;
    /// <summary>
    /// Per-frame step, not scaled by time, multiplied by GUIManager.scaler. Bumpers move
    /// wallSpeed*0.5, so with scaler 1 that is 0.1375 units per frame; the scaling path divides it
    /// by 2, 4 or 3.
    /// </summary>
    public float wallSpeed = 0.275f;
    /// <summary>
    /// Set elsewhere to start a sequence; cleared here when the bumpers have left the screen.
    /// </summary>
    public static bool startTransition, startTransitionExit;
    /// <summary>
    /// moveIn, movePause and moveOut are stage flags, and exactly one of them is true at any time.
    /// All three sequences share them, so sequences running at once advance through the same stage
    /// together.
    /// </summary>
    private bool moveIn = true;
    private bool movePause;
    /// <summary>
    /// Set elsewhere to release the pause; cleared here as soon as it has been acted on.
    /// </summary>
    public static bool moveUnPause;
    private bool moveOut;
    /// <summary>
    /// While true, touch is disabled again at the top of every frame.
    /// </summary>
    public static bool transitionActive;

    public GameObject exitBackground;


    //scaling
    public static bool startEndRoundTransition;
    public GameObject first, second, third;
    public GameObject cover,background;
    /// <summary>
    /// Stages of the growth animation. phase01 is set back to true only when the startTransition
    /// sequence is unpaused.
    /// </summary>
    private bool phase01 = true,phase02,phase03;

    /// <summary>
    /// Becomes true once the second object has reached full size. Reset in Start and when
    /// startTransition unpauses.
    /// </summary>
    public static bool endRoundTransitionGrown;

    /// <summary>
    /// One-shot request that shows the second object at full size with the cover, then clears
    /// itself.
    /// </summary>
    public static bool specialAfterEarn;


    void Start()
    {
        // Viewport y -0.1 and 1.1 place the left bumper 10% below the bottom of the screen and the
        // right bumper 10% above the top; only y is changed.
        emptyObject.position = Camera.main.ViewportToWorldPoint(new Vector3(0f, -0.1f, 0f));
        leftBumper.transform.position = new Vector3(leftBumper.transform.position.x,emptyObject.transform.position.y,leftBumper.transform.position.z);
        emptyObject.position = Camera.main.ViewportToWorldPoint(new Vector3(0f, 1.1f, 0f));
        rightBumper.transform.position = new Vector3(rightBumper.transform.position.x,emptyObject.transform.position.y,rightBumper.transform.position.z);
        // Bumpers stay hidden and the particles stay silent until a transition starts.
        leftBumper.SetActive(false);
        rightBumper.SetActive(false);
        if(topParticle.isPlaying){
            topParticle.Stop();
        }
        if(botParticle.isPlaying){
            botParticle.Stop();
        } 
        exitBackground.SetActive(false);

        //scaling
        first.SetActive(false);
        second.SetActive(false);
        third.SetActive(false);
        cover.SetActive(false);
        background.SetActive(false);
        endRoundTransitionGrown = false;
        // first and second start at zero scale so they grow from nothing; third starts at its
        // resting scale.
        first.transform.localScale = new Vector3(0f,0f,0f);
        second.transform.localScale = new Vector3(0f,0f,0f);
        third.transform.localScale = new Vector3(1.425f,1.425f,1.425f);
    }

    void Update()
    {
        if(transitionActive){
            GUIManager.disableTouch = true;
        }

        // Closing-and-reopening sequence that also resets the end-round visuals when it unpauses.
        if(startTransition){
            transitionActive = true;
            if(moveIn){
                // The bumpers are still inactive only on the first moveIn frame, so activation and
                // particle start happen once.
                if(!leftBumper.activeSelf){
                    leftBumper.SetActive(true);
                    rightBumper.SetActive(true);
                    topParticle.Play();
                    botParticle.Play();
                }
                // The left bumper rises and the right one falls until the left passes y 0, then
                // both snap to 0. Example: starting at y -5.5 with scaler 1, this takes 40 frames
                // of 0.1375.
                if(leftBumper.transform.position.y < 0f){
                    leftBumper.transform.position += new Vector3(0f,wallSpeed*0.5f*GUIManager.scaler,0f);
                    rightBumper.transform.position -= new Vector3(0f,wallSpeed*0.5f*GUIManager.scaler,0f);
                    //particles
                    topParticle.transform.parent.localPosition = leftBumper.transform.position;
                    botParticle.transform.parent.localPosition = rightBumper.transform.position;
                    
                }else{
                    leftBumper.transform.position = new Vector3(leftBumper.transform.position.x,0f,leftBumper.transform.position.z);
                    rightBumper.transform.position = new Vector3(rightBumper.transform.position.x,0f,rightBumper.transform.position.z);
                    //particles
                    topParticle.transform.parent.localPosition = leftBumper.transform.position;
                    botParticle.transform.parent.localPosition = rightBumper.transform.position;

                    if(topParticle.isPlaying){
                        topParticle.Stop();
                    }
                    if(botParticle.isPlaying){
                        botParticle.Stop();
                    }
                    moveIn = false;
                    movePause = true;
                }
                GUIManager.disableTouch = true;
            }else if(movePause){

                // Restores the end-round objects to their Start state and re-arms phase01, so a
                // later end-round transition grows again.
                if(moveUnPause){

                    first.SetActive(false);
                    second.SetActive(false);
                    third.SetActive(false);
                    cover.SetActive(false);
                    background.SetActive(false);
                    first.transform.localScale = new Vector3(0f,0f,0f);
                    second.transform.localScale = new Vector3(0f,0f,0f);
                    third.transform.localScale = new Vector3(1.425f,1.425f,1.425f);

                    topParticle.Play();
                    botParticle.Play();

                    phase01 = true;

                    endRoundTransitionGrown = false;
                    moveUnPause = false;
                    movePause = false;
                    moveOut = true;
                }
                GUIManager.disableTouch = true;
            }else if(moveOut){
                // The off-screen target is recomputed every frame from the camera.
                emptyObject.position = Camera.main.ViewportToWorldPoint(new Vector3(0f, -0.1f, 0f));

                // Only the left bumper is tested; the right one moves as its mirror.
                if(leftBumper.transform.position.y > emptyObject.transform.position.y){
                    leftBumper.transform.position -= new Vector3(0f,wallSpeed*0.5f*GUIManager.scaler,0f);
                    rightBumper.transform.position += new Vector3(0f,wallSpeed*0.5f*GUIManager.scaler,0f);
                    //particles
                    topParticle.transform.parent.localPosition = leftBumper.transform.position;
                    botParticle.transform.parent.localPosition = rightBumper.transform.position;
                }else{
                    // Raises the flag from 0 to 1 once; any other value is left unchanged.
                    if(GUIManager.enableStuffOnce == 0){
                        GUIManager.enableStuffOnce = 1;
                    }

                    //position bumpers outside the screen offset (-0.1 and 1.1 vps)
                    emptyObject.position = Camera.main.ViewportToWorldPoint(new Vector3(0f, -0.1f, 0f));
                    leftBumper.transform.position = new Vector3(leftBumper.transform.position.x,emptyObject.transform.position.y,leftBumper.transform.position.z);
                    emptyObject.position = Camera.main.ViewportToWorldPoint(new Vector3(0f, 1.1f, 0f));
                    rightBumper.transform.position = new Vector3(rightBumper.transform.position.x,emptyObject.transform.position.y,rightBumper.transform.position.z);

                    //particles
                    topParticle.transform.parent.localPosition = leftBumper.transform.position;
                    botParticle.transform.parent.localPosition = rightBumper.transform.position;

                    leftBumper.SetActive(false);
                    rightBumper.SetActive(false);
                    if(topParticle.isPlaying){
                        topParticle.Stop();
                    }
                    if(botParticle.isPlaying){
                        botParticle.Stop();
                    }
                    exitBackground.SetActive(false);

                    // Ends the sequence, re-enables touch and re-arms moveIn for the next run.
                    startTransition = false;
                    transitionActive = false;
                    GUIManager.disableTouch = false;
                    moveOut = false;
                    moveIn = true;
                }
            }
        }

        // Exit variant with the same motion, but the particle roles are swapped. It shows
        // exitBackground once the bumpers meet and does not itself set transitionActive. It never
        // hides exitBackground; only Start and the end of startTransition do.
        if(startTransitionExit){
            if(moveIn){
                if(!leftBumper.activeSelf){
                    leftBumper.SetActive(true);
                    rightBumper.SetActive(true);
                    // Playback starts only if a particle system is fully stopped, so one that is
                    // still finishing is not restarted.
                    if(topParticle.isStopped){
                        topParticle.Play();
                    }
                    if(botParticle.isStopped){
                        botParticle.Play();
                    }
                }
                if(leftBumper.transform.position.y < 0f){
                    leftBumper.transform.position += new Vector3(0f,wallSpeed*0.5f*GUIManager.scaler,0f);
                    rightBumper.transform.position -= new Vector3(0f,wallSpeed*0.5f*GUIManager.scaler,0f);
                    //particles
                    topParticle.transform.parent.localPosition = rightBumper.transform.position;
                    botParticle.transform.parent.localPosition = leftBumper.transform.position;
                }else{
                    leftBumper.transform.position = new Vector3(leftBumper.transform.position.x,0f,leftBumper.transform.position.z);
                    rightBumper.transform.position = new Vector3(rightBumper.transform.position.x,0f,rightBumper.transform.position.z);
                    //particles
                    topParticle.transform.parent.localPosition = rightBumper.transform.position;
                    botParticle.transform.parent.localPosition = leftBumper.transform.position;

                    if(topParticle.isPlaying){
                        topParticle.Stop();
                    }
                    if(botParticle.isPlaying){
                        botParticle.Stop();
                    }
                    moveIn = false;
                    movePause = true;
                    // The background appears only after the bumpers have fully closed.
                    exitBackground.SetActive(true);
                }
            }else if(movePause){

                if(moveUnPause){

                    topParticle.Play();
                    botParticle.Play();

                    moveUnPause = false;
                    movePause = false;
                    moveOut = true;
                }
            }else if(moveOut){
                emptyObject.position = Camera.main.ViewportToWorldPoint(new Vector3(0f, -0.1f, 0f));

                if(leftBumper.transform.position.y > emptyObject.transform.position.y){
                    leftBumper.transform.position -= new Vector3(0f,wallSpeed*0.5f*GUIManager.scaler,0f);
                    rightBumper.transform.position += new Vector3(0f,wallSpeed*0.5f*GUIManager.scaler,0f);
                    //particles
                    topParticle.transform.parent.localPosition = rightBumper.transform.position;
                    botParticle.transform.parent.localPosition = leftBumper.transform.position;
                }else{

                    //position bumpers outside the screen offset (-0.1 and 1.1 vps)
                    emptyObject.position = Camera.main.ViewportToWorldPoint(new Vector3(0f, -0.1f, 0f));
                    leftBumper.transform.position = new Vector3(leftBumper.transform.position.x,emptyObject.transform.position.y,leftBumper.transform.position.z);
                    emptyObject.position = Camera.main.ViewportToWorldPoint(new Vector3(0f, 1.1f, 0f));
                    rightBumper.transform.position = new Vector3(rightBumper.transform.position.x,emptyObject.transform.position.y,rightBumper.transform.position.z);

                    //particles
                    topParticle.transform.parent.localPosition = rightBumper.transform.position;
                    botParticle.transform.parent.localPosition = leftBumper.transform.position;

                    leftBumper.SetActive(false);
                    rightBumper.SetActive(false);

                    if(topParticle.isPlaying){
                        topParticle.Stop();
                    }
                    if(botParticle.isPlaying){
                        botParticle.Stop();
                    }
                    // exitBackground is deliberately left as it is here.
                    startTransitionExit = false;
                    moveOut = false;
                    moveIn = true;
                }
            }   
        }


//#scaling
        if(startEndRoundTransition){
            transitionActive = true;
            if(moveIn){
                 //#scaling
                if(phase01){
                    if(!first.activeSelf){
                        first.SetActive(true);
                    }
                    // Example with scaler 1: steps of 0.1375 reach 6.05 after 44 frames; the next
                    // frame sees more than 6 and switches phase.
                    if(first.transform.localScale.x <= 6f){
                        first.transform.localScale += new Vector3(wallSpeed/2f*GUIManager.scaler,wallSpeed/2f*GUIManager.scaler,wallSpeed/2f*GUIManager.scaler);
                    }else{
                        background.SetActive(true);
                        phase02 = true;
                        phase01 = false;
                    }
                }
                if(phase02){
                    if(!second.activeSelf){
                        second.SetActive(true);
                    }
                    // Grows at half the speed of first until it passes 2.5, then clamps to exactly
                    // 2.5. first is hidden and third is shown at 1.9.
                    if(second.transform.localScale.x <= 2.5f){
                        second.transform.localScale += new Vector3(wallSpeed/4f*GUIManager.scaler,wallSpeed/4f*GUIManager.scaler,wallSpeed/4f*GUIManager.scaler);
                    }else{
                        if(first.activeSelf){
                            first.SetActive(false);
                        }
                        endRoundTransitionGrown = true;
                        second.transform.localScale = new Vector3(2.5f,2.5f,2.5f);
                        third.SetActive(true);
                        third.transform.localScale = new Vector3(1.9f,1.9f,1.9f);
                        phase03 = true;
                        phase02 = false;
                    }
                }
                // Phase three only hands over to the pause stage and lasts no frames of its own.
                if(phase03){
                    moveIn = false;
                    movePause = true;
                    phase03 = false;
                }
                GUIManager.disableTouch = true;
            }else if(movePause){
                if(moveUnPause){

                    moveUnPause = false;
                    movePause = false;
                    moveOut = true;
                }
                GUIManager.disableTouch = true;
            }else if(moveOut){
                 //#scaling
                if(third.transform.localScale.x > 0f){
                    third.transform.localScale -= new Vector3(wallSpeed/3f*GUIManager.scaler,wallSpeed/3f*GUIManager.scaler,wallSpeed/3f*GUIManager.scaler);
                }else{

                    // second, background and cover stay visible after the sequence ends; the
                    // startTransition unpause hides them.
                    cover.SetActive(true);

                    third.SetActive(false);

                    startEndRoundTransition = false;
                    transitionActive = false;
                    GUIManager.disableTouch = false;
                    moveOut = false;
                    moveIn = true;
                }
            }
        }

        
        // Handled independently of any running sequence and applied in a single frame.
        if(specialAfterEarn){
            if(!second.activeSelf){
                second.SetActive(true);
            }
            second.transform.localScale = new Vector3(2.5f,2.5f,2.5f);
            cover.SetActive(true);
            specialAfterEarn = false;
        }
    }
}
