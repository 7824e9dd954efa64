/*
 * Each frame rolls this transform about its local X axis by an angle built from the Animator
 * parameters that PlayerAnimControl writes. The angle grows toward the left or the right limit, or
 * decays toward zero.
 */
using UnityEngine;

public class PlayerBankingControl : MonoBehaviour
{ 
	public float maxLeftBankAngle = 40f;
	public float maxRightBankAngle = -40f;
	public float bankingSpeed = 30f;
	
	Animator _anim;
	float _bankingExtent;

	// Use this for initialization
	void Start () 
	{
		_bankingExtent = 0;
		_anim = GetComponentInChildren<Animator>();
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!ShouldUpdate())
		return;
		
		float bankTilt = _anim.GetFloat("BankForce");
		int bankDir = _anim.GetInteger("BankingDirection");
		float tiltMagnitude = _anim.GetFloat("TiltMagnitude");
		
		// Banking builds only when the heading length is at least 1.1 and BankForce is nonzero.
		// Otherwise the angle loses 30% per frame, so 20 becomes 14 and then 9.8.
		if( tiltMagnitude >= 1.1f && bankTilt != 0 )
		{ 
			if (bankDir == 1)
			{
				_bankingExtent += bankingSpeed * TimeManager.deltaTime;
				if( _bankingExtent > maxLeftBankAngle )
				{ 
					_bankingExtent = maxLeftBankAngle;
				}
			}
			else if (bankDir == 0)
			{
				_bankingExtent -= bankingSpeed * TimeManager.deltaTime;
				if(_bankingExtent < maxRightBankAngle )
				{ 
					_bankingExtent = maxRightBankAngle;
				}
			}
			else
			{
				// Any BankingDirection other than 1 or 0 decays the angle the same way.
				_bankingExtent *= 0.7f;
			}
		}
		else
		{ 
			_bankingExtent *= 0.7f;
		}
		
		Quaternion targetBankRotation = Quaternion.AngleAxis(_bankingExtent, new Vector3(1,0,0));
		transform.localRotation = targetBankRotation;
	}
	
	
	private bool ShouldUpdate() 
	{ 
		if( _anim.enabled && TimeManager.isPaused ) 
		{ 
			return false;
		}
		
		return true; 
	} 
}
