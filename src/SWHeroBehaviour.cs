/*
 * Drives a hero's Animator through an integer "state" parameter and raises OnAttack when
 * FireAttackEvent is called. The Do methods set the requested state, while the Is methods read the
 * animator's current state name on layer 0, which can lag behind heroState until the transition
 * finishes.
 */
using UnityEngine;

[RequireComponent(typeof (Animator))]
public sealed class SWHeroBehaviour : MonoBehaviour  {
	public delegate void AttackEvent();
	public AttackEvent OnAttack;
	public enum HeroState { Idle, Walk, Attack}
	[SerializeField]
	private HeroState m_heroState;
	private SWHero m_hero;
	private SWHero hero{
		get {
			if(!m_hero)
				m_hero = GetComponentInParent<SWHero>();
			return m_hero;
		}
		set { m_hero = value; }
	}
	private Animator m_animate;
	public HeroState heroState{
		get {  return m_heroState; }
		set {  
			// Setting the same value again does nothing. If the animator was inactive when the
			// value changed, the parameter is not sent later for that same value.
			if( m_heroState != value ){
				m_heroState = value;
				ChangeHeroState();
			}
		}
	}
	public Animator animate{
		get {
			if(!m_animate)
				m_animate = GetComponent<Animator>();
			return m_animate;
		}
		private set{m_animate = value;}
	}
	
	void ChangeHeroState() {
		if(animate.isActiveAndEnabled)
		switch (m_heroState) {
		case HeroState.Idle:
			// Idle, Walk and Attack map to 0, 1 and 2.
			animate.SetInteger("state",0);	
			break;
		case HeroState.Walk:
			animate.SetInteger("state",1);
			break;
		case HeroState.Attack:
			animate.SetInteger("state",2);		
			break;
		}
	}
	public void FireAttackEvent () {
		if( OnAttack != null )
			OnAttack();
	}
	public bool IsIdle() {
		return animate.GetCurrentAnimatorStateInfo(0).IsName("Idle");
	}
	public void DoIdle() {
		heroState = HeroState.Idle;
	}
	public bool IsAttack() {
		return animate.GetCurrentAnimatorStateInfo(0).IsName("Attack");
	}
	public void DoAttack() {
		heroState = HeroState.Attack;
	}
	public bool IsWalk(){
		return animate.GetCurrentAnimatorStateInfo(0).IsName("Walk");
	}
	public void DoWalk(){
		heroState = HeroState.Walk;
	}
	void Awake() {
		hero = GetComponentInParent<SWHero>();
		animate = GetComponent<Animator>();
	}
}
