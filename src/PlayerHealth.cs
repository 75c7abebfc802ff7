/*
 * Tracks the player's health and drives its UI. The chosen slider from healthSliders shows the
 * value, the bar and damage overlay turn red below 30, and recovering to 30 or more restores
 * green. A hit that takes health from above zero to zero or below spawns the attacker's player
 * explosion, removes the player and reports the death to the GameController. SetHealthSliderID
 * must run first so that healthSlider and startingHealth are set.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{
	private int startingHealth;
	private int currentHealth;
	
	public Slider[]  healthSliders;
	private Slider healthSlider;
	
	private int healthSliderID;  //healthTypeID
	
	public GameObject recoveryFx;
	
	public GameObject healthBar;
	public GameObject damageImage;
	
	public GameObject damageFx;
	
	private bool isDamaged ;
	
	private GameObject player;
	private GameObject gameControl;
	
	private GameController gameController;
	private PlayerController playerController;
	private Done_DestroyByContact destroyByContact;
	
	private Damage_Color damageColor;
	
	private Image healthBarImage;
	private Image damagedImage;
	
	//Continue
	private bool isContinued;
	
	private void Awake ()
	{
		
		player = GameObject.FindGameObjectWithTag("Player");
		playerController = player.GetComponent<PlayerController>();
		
		gameControl = GameObject.FindGameObjectWithTag("GameController");
		
		healthBarImage = healthBar.GetComponentInChildren<Image>();
		damagedImage = damageImage.GetComponentInChildren<Image>();
		
		
	}
	
	
	void setHealthSlider(){
		// Only the chosen slider stays active; id 0 gets 100 health, and any other id gets 130.
		healthSlider = healthSliders[healthSliderID];
		foreach(Slider slider in healthSliders){		
			slider.gameObject.SetActive(false);
		}		
		healthSlider.gameObject.SetActive(true);
		
		
		
		
		if(healthSliderID == 0)
			startingHealth = 100;				
		else		
			startingHealth = 130;//=40*3+10
		
		currentHealth = startingHealth;	
		
		
		Debug.Log("## sliderID : " + healthSliderID.ToString());
	}
	
	public void ResetHealthSliderValue(){
		if(healthSliderID == 0)
			startingHealth = 100;				
		else		
			startingHealth = 130;
		
		healthSlider.value = startingHealth ;	
		currentHealth = startingHealth;
		
		damageFx.SetActive(false);
	}
	
	
	
	//called in the player selection
	public void SetHealthSliderID(int id){
		healthSliderID = id;
		setHealthSlider();
	}
	
	//called GameController_ResetGame
	public void SetHealthSliderColor(Color color){
		
		healthBarImage.color = color;
		
		// damageColor is fetched only in Recovery and TakeDamage, so one of them has to have run
		// before this.
		damageColor.isDamaged = false;
		damageColor.Update();
		damageColor.ResetColor();
		
		damagedImage.color = new Color(1.0f, 0.0f, 0.0f, 0.0f);
		
	}
	
	
	public void Recovery (int amount)
	{
		damageColor = player.GetComponent<Damage_Color>();
		
		
		playerController.PlayEffect(recoveryFx);
		
		// Health is capped at startingHealth, e.g. 120 + 20 with a cap of 130 shows 130.
		currentHealth += amount;
		if(currentHealth >= startingHealth){
			healthSlider.value = startingHealth;	
			currentHealth = startingHealth;
		}else{
			healthSlider.value = currentHealth;
		}
		
		if(healthSlider.value >= 30f ){
			
			healthBarImage.color = Color.green;
			
			damagedImage.color = new Color(1.0f, 0.0f, 0.0f, 0.0f);
			
			
			damageColor.isDamaged = false;
			damageColor.Update();
			damageColor.ResetColor();
			
			damageFx.SetActive(false);
			
					
		}
		
		
	}
	
	
	public void TakeDamage (int amount, GameObject enemy)
	{
		
		damageColor = player.GetComponent<Damage_Color>();
		
		isDamaged = true;
		currentHealth -= amount;
		
		print("cur hel : " + currentHealth);
		
		if(healthSlider!=null)
			healthSlider.value = currentHealth;
		
		if(currentHealth < 30)
		{
			
			healthBarImage.color = Color.red;
			damagedImage.color = Color.red;

			
			
			damageColor.isDamaged = isDamaged;
			damageColor.Update();
			
			damageFx.SetActive(true);
			
		}
		
		
		// The second test lets only the hit that crosses zero run this: at 10 health, a 15 hit
		// gives -5 and -5 + 15 > 0, while a later hit from -5 fails.
		if (currentHealth <= 0 && currentHealth + amount > 0)
		{
			
			//Explosion
			gameController = gameControl.GetComponent<GameController>();
			destroyByContact = enemy.GetComponent<Done_DestroyByContact>();
			Instantiate(destroyByContact.playerExplosion, player.transform.position, player.transform.rotation);
			
			
			isContinued = gameController.GetIsContinued();
			// With continue enabled the player is deactivated rather than destroyed; either way,
			// Player-tag lookups stop finding it.
			if(isContinued){
				player.SetActive(false);
			}else{
				Destroy(player);
			}
			
			gameController.SetPlayerDie();
		}
		
	}
	
}
