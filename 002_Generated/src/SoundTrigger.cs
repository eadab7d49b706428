/*
 * Plays sound id _soundType on the shared AudioManager's AS_Operation source, with no delay or
 * fade, whenever the required Button is clicked; nothing plays while no AudioManager exists.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class SoundTrigger : MonoBehaviour
{
    public int _soundType = 9;
    [Range(0,3)]
    public float m_volume=1;
    [Range(-3, 3)]
    public float m_pitch=1;


    void OnEnable()
    {
        this.gameObject.GetComponent<Button>().onClick.AddListener(Play);
    }
    
    void OnDisable()
    {
        this.gameObject.GetComponent<Button>().onClick.RemoveListener(Play);
    }

	public void Play(){
	    if(AudioManager.Instace==null) return;
	    AudioManager.Instace.PlaySound(AudioType.AS_Operation, _soundType, m_volume, 0, 0, m_pitch);
	}

}
