/*
 * Runs one enemy from spawn to removal. It heads toward targetPos, turns back toward spwanPos on
 * reaching its matching target, and is destroyed once it escapes or finishes its hit-away. Start
 * creates a health bar and sets its health, and Update reacts to flags that other scripts set:
 * bHit with hitDamage and hitDir, bKidnap, and the global pet skill and radio modes. enemyKind 0–4
 * chooses which child meshes get recolored and reskinned. Kind 4 drops straight down from a
 * helicopter and leaves straight up instead of travelling along the ground.
 */
using UnityEngine;

public class enemyManager : MonoBehaviour {

    // 각 늑대 스크립트에서 사용할 전역 변수들 
    // 늑대 번호, 죽음여부, 펫 쓸 때 늑대 잡히는 여부 , 잡힘 여부, 늑대 목표 지점, 아기양 위치

    public Vector3 targetPos;
    /// <summary>
    /// Escape point: RunAway steers non-kind-4 enemies toward it. Kind 4 enemies count as escaped
    /// or finished once they rise above its height.
    /// </summary>
    public Vector3 spwanPos;
    /// <summary>
    /// Destroyed together with the enemy when a kidnapping enemy escapes.
    /// </summary>
    public GameObject kidnappedSheep;
    public GameObject helgiShadowPrefab;
    /// <summary>
    /// Only the first kind 4 enemy, while currSWATNum is 1, creates a helicopter. The others wait
    /// for GameManager.bHelgiStop before dropping.
    /// </summary>
    GameObject helgiShadow;

    public int enemyKind;
    public GameManager.bulletOption hitBulletKind;
    public Vector3 hitDir;
    public int targetNum;
    public float hitDamage;

    public bool bDie;
    /// <summary>
    /// Set by a hitting script and cleared in the same Update that handles it, so each hit is
    /// processed once.
    /// </summary>
    public bool bHit;
    public bool bKidnap;
    /// <summary>
    /// Kind 1 enemies take damage only while a bomb, dogs, pet skill, radio mode or the bigger-item
    /// mode is active, or while they carry a sheep. The other kinds keep this true.
    /// </summary>
    public bool bCanHit;
    /// <summary>
    /// These remember whether this enemy already reacted to a global mode. Update can then run the
    /// entry and exit handling once, rather than every frame.
    /// </summary>
    bool bStartPetSkillMode;
    bool bStartRadioMode;

    /// <summary>
    /// Together with iStunCount, this alternates the small sideways jolts StunWolf makes while
    /// stunned.
    /// </summary>
    bool bStunFlip;
    /// <summary>
    /// Makes sure a kind 4 enemy without its own helicopter starts its drop only once.
    /// </summary>
    bool bSWATDown;


    /// <summary>
    /// True while the red hit tint is showing. It is reverted 0.1 seconds after startTime.
    /// </summary>
    bool bHitColor;
    string nightVisionPath = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head/night gogle";

    //적의 상태 
    public enum state
    {
        GOTOHOUSE, // 타겟 지점으로 가는중
        RUNAWAY,   // 나가는 중
        HITED,     // 맞아서 뒤로 날아가는 중
    }


    public state currState;

    /// <summary>
    /// Shared by the hit tint timer and the HITED timer. A fatal hit resets it, so the 0.8 second
    /// hit-away counts from the killing blow.
    /// </summary>
    float startTime;
    float hitElapsedTime;

    // HP바 
    public GameObject healthBarPrefab;
    public GameObject healthBarObj;
    public HealthBarManager healthBarScript;

    public float wolfHP;
    public float speedRate;
    public float speed;
    public float aniSpdRate;

    int iStunCount;

 
    // 스킨
    public Texture2D[] skinTextures;

    /// <summary>
    /// Tint read once in SetEnemyStat from a single child renderer. It is restored on every part
    /// after a hit flash.
    /// </summary>
    Color32 originColor;
    /// <summary>
    /// Last movement direction. Used to restart motion when pet skill mode ends, because StunWolf
    /// zeroes the velocity.
    /// </summary>
    Vector3 preMoveDir;


    // OnTriggerEnter 함수
    // 늑대와 닿았을 때의 처리를 통해 늑대의 상태를 바꾸어준다.
    void OnTriggerEnter( Collider _col ) {

        // A target only counts if its targetNum equals this enemy's, so the enemy passes through
        // other lanes' targets.
        if( _col.tag == "targetPos" ) {
            
            if( _col.transform.GetComponent<TargetPosScript>().targetNum == targetNum ) {

                if( currState == state.GOTOHOUSE ) {

                    RunAway();
                }
            }  

        } else if( _col.tag == "Respawn" ) {

            // Spawn triggers only remove enemies that are already leaving, not ones still walking
            // in from the spawn.
            if( currState == state.RUNAWAY ) {

                bDie = true;

                if( bKidnap ) {
                    Destroy( kidnappedSheep.gameObject );
                }
            }
        }
    }

    // Start 함수
    // 초기 설정 : 늑대의 상태(도착지점을 향해), 현재 체력 = 적의체력 최대체력 = 늑대 의 HP + 레벨 보너스 
    void Start() {
        
        bDie = false;
        bHit = false;
        bKidnap = false;
        bCanHit = true;
        bStartPetSkillMode = false;

        bStunFlip = false;
        iStunCount = 0;

        helgiShadow = null;

        bSWATDown = false;
        bHitColor = false;

        currState = state.GOTOHOUSE;
       
        // SetEnemyStat must run after the health bar is created, because it writes the bar's
        // health.
        hitBulletKind = GameManager.Instance.currBulletOption;
       
        healthBarObj = Instantiate( healthBarPrefab, this.transform.position, this.transform.rotation ) 
            as GameObject;

        healthBarScript = healthBarObj.GetComponent<HealthBarManager>();
        healthBarScript.enemyObj = gameObject;


        SetEnemyStat();

        // 특수 몹 : 스왓 팀일 경우 헬기 생성
        if( enemyKind == 4 ){

            // The counter is raised before the check, so the first kind 4 enemy sees 1 and spawns
            // the helicopter, and later ones see 2 or more.
            GameManager.Instance.currSWATNum ++;

            if( GameManager.Instance.currSWATNum <= 1 ) {
                helgiShadow = Instantiate( helgiShadowPrefab, GameManager.Instance.heliRespwan.position, helgiShadowPrefab.transform.rotation ) 
                    as GameObject; 
            }            

        }  else {

            // normal wolf
            Vector3 shotDir = (targetPos - this.transform.position).normalized;
            preMoveDir = shotDir;
            // Quaternion.Slerp clamps t to 1, so a t of 100 snaps the rotation straight to the
            // travel direction.
            transform.rotation = Quaternion.Slerp( transform.rotation, Quaternion.LookRotation(shotDir), 100.0f );

            rigidbody.velocity = shotDir * speed;
        }

    }
   
    // Update 함수
    // 늑대의 상태가 HITED 이면 체력을 체크하여 0이하라면 죽음 처리 / 콤보에 사용
    // 잡혔으면 잡힘 처리, 펫 썼으면 늑대 멈춰주기, 라디오 켰으면 튀어나가기 등 
    // 죽음, 게임오버일 때 늑대 오브젝트 파괴하기
    void Update() {
        

        // A kind 4 enemy with its own helicopter drops whenever the helicopter reports bDropSWAT.
        // It then clears that flag so the next enemy can use it. Without a helicopter, the enemy
        // drops once when the global stop flag is set.
        if( enemyKind == 4 && currState == state.GOTOHOUSE ) {

            if( helgiShadow != null ) {

                if( helgiShadow.GetComponent<HelgiScript>().bDropSWAT == true ) {
                    MoveSWAT();
                    helgiShadow.GetComponent<HelgiScript>().bDropSWAT = false;
                }

            } else {

                if( bSWATDown == false && GameManager.Instance.bHelgiStop == true ) {
                    MoveSWAT();
                    bSWATDown = true;
                }
            }
        }

        ChangeSkin();


        // 늑대별 특성 설정 기털늑대는 폭탄이나 견적사용 도는 피그모 사용 에서만 체력 감소
        hitBulletKind = GameManager.Instance.currBulletOption;

        if( enemyKind == 1 ) {
            // Recomputed every frame, so kind 1 can become hittable or immune again as global
            // modes switch on and off.
            if( hitBulletKind == GameManager.bulletOption.BOMB || GameManager.Instance.bDogsLive == true || GameManager.Instance.bOnPetSkillMode == true 
                || GameManager.Instance.bOnRadioMode == true 
                || peegmoController.Instance.bBiggerItemMode == true ) {

                bCanHit = true;
            } else {

                if( bKidnap == false ) {

                    bCanHit = false;
                }
            }
        }

        // 죽음 처리 - 스왓 팀은 목표로
        if( enemyKind == 4 && currState == state.RUNAWAY ) {

            // A kind 4 enemy escapes upward, so passing the spawn height counts as escaping and
            // frees a slot in currSWATNum.
            if( transform.position.y > spwanPos.y ) {
                bDie = true;
                GameManager.Instance.currSWATNum --;

                if( bKidnap ) {

                    Destroy( kidnappedSheep.gameObject );
                }
            }
        }

        // HITED 일 때 스왓 팀은 y위치 
        if( currState == state.HITED ) {
            
            // A killed non-kind-4 enemy flies back for 0.8 seconds before it is flagged dead. A
            // kind 4 enemy is flagged when it rises above the spawn height.
            hitElapsedTime = Time.time - startTime;
            if( enemyKind != 4 ) {
                
                if( hitElapsedTime >= 0.8f ) {
                    bDie = true;
                    GameManager.Instance.p_hitWolfNum.Value++;

                 }
            } else {
                if( transform.position.y > spwanPos.y ) {

                    bDie = true;
                    GameManager.Instance.p_hitWolfNum.Value++;
                    GameManager.Instance.currSWATNum --;

                }
            }

        }

        if( GameManager.Instance.currState == GameManager.gameState.GAMEOVER 
            || GameManager.Instance.currState == GameManager.gameState.MENU
            || bDie ) {

            // Destroy takes effect after this frame, so the rest of Update still runs once.
            Destroy( this.gameObject );
        }

        if( bHit ) {

            healthBarObj.GetComponent<HealthBarManager>().bHit = true;
            // A wolf at 0 health or below is already dead, so a later hit does not run the death
            // branch below again.
            if( healthBarScript.currHealth > 0 ) {

                // When bCanHit is false the hit is still consumed, because bHit is cleared below,
                // but no damage or tint is applied.
                if( bCanHit ) {   

                    startTime = Time.time;
                    healthBarScript.currHealth -= hitDamage;
                    ScoreManager.Instance.CheckCombo( true, enemyKind, (int)healthBarScript.currHealth );

                    bHitColor = true;
                    if( enemyKind == 0 ) {
                        
                        transform.FindChild( "wolf_classic" ).renderer.material.SetColor("_Color", Color.red );
                        
                    } else if( enemyKind == 1 ) {

                        transform.FindChild( "wolf_classic" ).renderer.material.SetColor("_Color", Color.red );
                        transform.FindChild( "gili" ).renderer.material.SetColor("_Color", Color.red );

                    } else if( enemyKind == 2 ) {

                        transform.FindChild( "wolf_sheep1" ).renderer.material.SetColor("_Color", Color.red );
                        transform.FindChild( "wolf_sheep2" ).renderer.material.SetColor("_Color", Color.red );
                    
                    } else if( enemyKind == 3 ) {

                        GameObject spineObj  = transform.FindChild( "Bip001" ).gameObject;
                        spineObj.transform.FindChild( "Bip001 Pelvis" ).renderer.material.SetColor("_Color", Color.red );

                    } else if( enemyKind == 4 ) {

                        
                        transform.FindChild( "wolf_classic" ).renderer.material.SetColor("_Color", Color.red );
                        transform.FindChild( "swat wear" ).renderer.material.SetColor("_Color", Color.red );
                    }
                }


                // Checked after the damage is applied. For example, currHealth 5 and hitDamage 8
                // gives -3, which triggers the death branch. CheckCombo gets the health truncated
                // to int.
                if( healthBarScript.currHealth <= 0 ) {

                    ScoreManager.Instance.AddScore( enemyKind );
                    ScoreManager.Instance.GetCoin("wolf", enemyKind);
                    GameManager.Instance.coinInPlay += ScoreManager.Instance.p_getCoin.Value;

                    UIGameController.Instance.GetCoinAnimation();

                    startTime = Time.time;

                    HitAway();
                    currState = state.HITED;
                    // Clearing bKidnap stops the per-frame catch animation below.
                    // ChangeWarningColor then plays the normal color clip.
                    bKidnap = false;

                    ChangeWarningColor();

                    if( enemyKind == 4 ) {


                        animation.Play( "die" );
                    } else {
                        animation.Play( "Dead" );

                    }
                    if( enemyKind == 3 ) {
                        SoundManager.Instance.PlayEffectSound( SoundManager.EFFECTLIST.BOSSWOLF_DIE, 1.0f );
                    } else {
                        SoundManager.Instance.PlayEffectSound( SoundManager.EFFECTLIST.WOLF_DIE, 1.0f );
                    }
                                       
                }
            }
            bHit = false;
        } else {

            // Runs only on frames without a new hit. A hit every frame keeps the red tint.
            if( bHitColor ) {
                hitElapsedTime = Time.time - startTime;
                if( hitElapsedTime > 0.1f ) {
                     BackToOriginColor();
                    bHitColor = false;
                }
            }
        }

        // Replayed every frame while carrying a sheep, and forces bCanHit so even kind 1 can be
        // hit to free the sheep.
        if( bKidnap ) {

            ChangeWarningColor();
            
            bCanHit = true;
            if( enemyKind == 4 ) {

                animation.Play( "catch" );
            } else  {

                transform.animation.Play( "Catch" );
            }
        }

        // WorldToViewportPoint gives 0–1 screen coordinates. The bar is placed there and lifted
        // 0.13 of the viewport height above the enemy.
        healthBarObj.transform.position = Camera.main.WorldToViewportPoint(transform.position);
        Vector3 barPosition = healthBarObj.transform.position;
        barPosition.y += 0.13f;
        healthBarObj.transform.position = barPosition;
        


        // Runs every frame while pet skill mode is on, so StunWolf keeps the enemy at zero
        // velocity and shaking. Enemies that are already dying are left alone.
        if( currState != state.HITED && GameManager.Instance.bOnPetSkillMode == true ) {

            bStartPetSkillMode = true;
            StunWolf();

        } else if( bStartPetSkillMode == true && GameManager.Instance.bOnPetSkillMode == false ) {

            // Restores movement from preMoveDir once the mode ends. That is the direction set by
            // the last Start, RunAway, MoveSWAT or radio-exit step.
            if( currState == state.GOTOHOUSE ) {

                Vector3 currDir = preMoveDir;
                this.rigidbody.velocity = currDir * speed;
                animation.Play();

            } else if( currState == state.RUNAWAY ) {

                Vector3 currDir = preMoveDir;
                this.rigidbody.velocity = currDir * speed;
                if( bKidnap ) {
                    PlayKidnapAni();

                } else {
                    animation.Play();
                }
            }
            iStunCount = 0;
            bStartPetSkillMode = false;
        }



        //라디오 모드 활성시 도망, 비활성시 도망간 상태의 class는 집으로, 잡힌 class는 유지
        if( currState != state.HITED && GameManager.Instance.bOnRadioMode == true && bStartRadioMode == false ) {

            bStartRadioMode = true;
            if( currState == state.GOTOHOUSE
                && bKidnap == false ) {

                RunAway();
                if( enemyKind == 4 ) {

                    animation.Play( "idle" );
                } else {

                    animation.Play( "Move" );
                }
            }

        } else if( bStartRadioMode == true && GameManager.Instance.bOnRadioMode == false ) {

            // On leaving radio mode, an enemy that is running away heads for its target again,
            // unless pet skill mode now holds it.
            if( GameManager.Instance.bOnPetSkillMode == false
                && currState == state.RUNAWAY ) {

                currState = state.GOTOHOUSE;

                Vector3 shotDir = (targetPos - this.transform.position).normalized;

                preMoveDir = shotDir;

                if( enemyKind != 4 ) {
                    transform.rotation = Quaternion.Slerp( transform.rotation, Quaternion.LookRotation(shotDir), 100.0f );
                }
                this.rigidbody.velocity = shotDir * speed;

            }
            bStartRadioMode = false;
        }


    }

    /// <summary>
    /// Replays the carrying animation for this kind and switches the parts to the warning color
    /// clip.
    /// </summary>
    public void PlayKidnapAni() {
        if( enemyKind == 4 ) {

            animation.Play( "catch" );
        } else {

            transform.animation.Play("Catch");
        }

        ChangeWarningColor();
    }

    /// <summary>
    /// Makes the enemy flee while radio mode is on. It first drops the sheep reference, so the
    /// sheep is not destroyed when this enemy later escapes.
    /// </summary>
    public void StartRadioMode() {
        // join 상태가 아니고, 라디오 모드면 도망가기
        if( currState != state.HITED && GameManager.Instance.bOnRadioMode == true ) {

            bKidnap = false;
            kidnappedSheep = null;
            RunAway();
            ChangeWarningColor();

            if( enemyKind == 4 ) {
                animation.Play( "idle" );
            } else {
                animation.Play( "Move" );
            }
        }
    }


    // 잡힘 경고 알려주기용 함수
    void ChangeWarningColor() {

        // Plays a clip named by aniPath on each colored child. The clip is warningColor while
        // carrying a sheep, otherwise normal_color.
        string aniPath = "normal_color";

        if( bKidnap == true ) {
            aniPath = "warningColor";
        }

        if( enemyKind == 0 ) {
            transform.FindChild( "wolf_classic" ).animation.Play( aniPath );

        } else if( enemyKind == 1 ) {

            transform.FindChild( "wolf_classic" ).animation.Play( aniPath );
            transform.FindChild( "gili" ).animation.Play( aniPath );

        } else if( enemyKind == 2 ) {

            transform.FindChild( "wolf_sheep1" ).animation.Play( aniPath );
            transform.FindChild( "wolf_sheep2" ).animation.Play( aniPath );
            
        } else if( enemyKind == 3 ) {
            GameObject spineObj = transform.FindChild( "Bip001" ).gameObject;
            spineObj.transform.FindChild( "Bip001 Pelvis" ).animation.Play( aniPath );

        } else if( enemyKind == 4 ) {

            transform.FindChild( "wolf_classic" ).animation.Play( aniPath );
            transform.FindChild( "swat wear" ).animation.Play( aniPath );
        }
    }

    void ChangeSkin() {

        // Index 0 is the day skin and 1 the night skin. Kinds 1 and 4 take their second part's
        // texture from 2 or 3, so their skinTextures array needs four entries.
        int skinIndex = 0;
        if( ChangeDayScript.Instance.bNightSkin == true ) {
            skinIndex = 1;
        }

        if( enemyKind == 0 ) {

            transform.FindChild( "wolf_classic" ).renderer.material.mainTexture = skinTextures[skinIndex];

        } else if( enemyKind == 1 ) {

            transform.FindChild( "wolf_classic" ).renderer.material.mainTexture = skinTextures[skinIndex];
            transform.FindChild( "gili" ).renderer.material.mainTexture = skinTextures[ skinIndex + 2 ];

        } else if( enemyKind == 2 ) {

            transform.FindChild( "wolf_sheep1" ).renderer.material.mainTexture = skinTextures[skinIndex];
            transform.FindChild( "wolf_sheep2" ).renderer.material.mainTexture = skinTextures[skinIndex];

        } else if( enemyKind == 3 ) {

            GameObject spineObj = transform.FindChild( "Bip001" ).gameObject;
            spineObj.transform.FindChild( "Bip001 Pelvis" ).renderer.material.mainTexture = skinTextures[skinIndex];
            
        } else if( enemyKind == 4 ) {

            transform.FindChild( "wolf_classic" ).renderer.material.mainTexture = skinTextures[skinIndex];
            transform.FindChild( "swat wear" ).renderer.material.mainTexture = skinTextures[ skinIndex + 2 ];

            // The child at nightVisionPath is shown only with the night skin.
            if( skinIndex == 1 ) {
                transform.FindChild( nightVisionPath ).gameObject.SetActive( true );
            } else {
                transform.FindChild( nightVisionPath  ).gameObject.SetActive( false );
            }
        }
    }

    void StunWolf() {

        rigidbody.velocity = new Vector3( 0.0f, 0.0f, 0.0f );
        animation.Stop();

        Vector3 currPos = this.transform.position;
        // Every third stunned frame shifts the enemy 0.03 on x, alternating direction. The first
        // shift is negative because bStunFlip starts false, so the shake stays within one offset
        // of its start.
        Vector3 flipVec = new Vector3( 0.03f, 0, 0 );

        iStunCount++;
        if( iStunCount %3 == 0) {
            if( bStunFlip ) {
                currPos += flipVec;
                bStunFlip = false;
            } else {
                currPos -= flipVec;
                bStunFlip = true;
            }
        }
        this.transform.position = currPos;
    }



    void SetEnemyStat() {



        // Kind 1 starts immune. Update later enables hits according to the global modes.
        if( enemyKind == 1 ) {
            bCanHit = false;
        }

        string aniPath = string.Empty;

        if( enemyKind == 4 ) {

            aniPath = "idle";

        } else {

            aniPath = "Move";
        }

        // Animation speed follows movement speed. For example, speed 2 and aniSpdRate 0.5 plays
        // the clip at 1.0.
        transform.animation[aniPath].speed = speed * aniSpdRate;
        transform.animation.Play( aniPath );


        // Health grows by wolfHP for each level step SetWolfLevel returns. For example, wolfHP 10
        // and a result of 2 gives 30 for both current and max.
        healthBarScript.currHealth = healthBarScript.maxHealth = wolfHP + GameManager.Instance.SetWolfLevel( enemyKind ) * wolfHP;

        SetOriginColor();

    }

    void MoveSWAT() {

            // preMoveDir is stored so a pet-skill stun during the drop resumes the fall.
            preMoveDir = Vector3.down;
            rigidbody.velocity = Vector3.down * speed;
    
    }


    void BackToOriginColor() {
        if( enemyKind == 0 ) {
            
            transform.FindChild( "wolf_classic" ).renderer.material.SetColor("_Color", originColor );
            
        } else if( enemyKind == 1 ) {

            transform.FindChild( "wolf_classic" ).renderer.material.SetColor("_Color", originColor );
            transform.FindChild( "gili" ).renderer.material.SetColor("_Color", originColor );

        } else if( enemyKind == 2 ) {

            transform.FindChild( "wolf_sheep1" ).renderer.material.SetColor("_Color", originColor );
            transform.FindChild( "wolf_sheep2" ).renderer.material.SetColor("_Color", originColor );
        
        } else if( enemyKind == 3 ) {

            GameObject spineObj  = transform.FindChild( "Bip001" ).gameObject;
            spineObj.transform.FindChild( "Bip001 Pelvis" ).renderer.material.SetColor("_Color", originColor );

        } else if( enemyKind == 4 ) {

            
            transform.FindChild( "wolf_classic" ).renderer.material.SetColor("_Color", originColor );
            transform.FindChild( "swat wear" ).renderer.material.SetColor("_Color", originColor );
        }
    }

    void SetOriginColor() {
        
        // Only one renderer per kind is sampled. The second part of kinds 1, 2 and 4 is restored
        // to this same color.
        switch( enemyKind ) {

        case 0 :
           
            originColor = transform.FindChild( "wolf_classic" ).renderer.material.GetColor("_Color");
            break;

        case 1 :
       
            originColor = transform.FindChild( "wolf_classic" ).renderer.material.GetColor("_Color");
            break;
        
        case 2 :

            originColor = transform.FindChild( "wolf_sheep1" ).renderer.material.GetColor("_Color");
            break;
            
        case 3 :

            GameObject spineObj  = transform.FindChild( "Bip001" ).gameObject;
            originColor = spineObj.transform.FindChild( "Bip001 Pelvis" ).renderer.material.GetColor("_Color");
            break;
        
        case 4 :

            originColor = transform.FindChild( "wolf_classic" ).renderer.material.GetColor("_Color");
            break;
        }
    }


    void RunAway() {

            currState = state.RUNAWAY;

            if( enemyKind == 4 ){

                // Each call while carrying a sheep cuts speed to 80%, so 5 becomes 4, and the
                // catch clip is slowed to match. Repeated calls keep compounding.
                if( bKidnap == true ) {
                    speed = speed * 0.8f;

                    animation["catch"].speed = speed * aniSpdRate;
                }
                rigidbody.velocity = Vector3.up * speed;
                preMoveDir = Vector3.up;

            } else {
            
                // Non-kind-4 enemies turn and head straight for the spawn, where the Respawn
                // trigger ends them.
                Vector3 shotDir = (spwanPos - this.transform.position).normalized;
                preMoveDir = shotDir;
                transform.rotation = Quaternion.Slerp( transform.rotation, Quaternion.LookRotation(shotDir), 100.0f );

                if( bKidnap == true ) {
                    speed = speed * 0.8f;
                
                    transform.animation["Catch"].speed = speed * aniSpdRate;
                }
                rigidbody.velocity = shotDir * speed;
            }
    }

    void HitAway() {

        // Removes any downward part of the knock-back, so the enemy is never pushed into the
        // ground.
        if( hitDir.y < 0 ) {
            hitDir.y = 0; 
        }
        if( enemyKind == 4 ){

            // Kind 4 enemies rise at a fixed 3 units per second until the height check in Update
            // flags them dead.
            rigidbody.velocity = Vector3.up * 3f;
            
        } else {
         
            // Knock-back speed is 10 times hitDir's length, so a unit hitDir gives 10.
            rigidbody.velocity = hitDir * 10; 
        }
    }

}
