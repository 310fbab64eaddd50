/*
 * Keeps the audio and vibration settings across scene loads. Awake loads them from PlayerPrefs and
 * writes defaults on first run, and the toggle methods flip and save them.
 */
using UnityEngine;

public class Opcoes : MonoBehaviour {
	private bool[] converteBoolean;
	private bool vibrar;
	
	public void Awake(){
		DontDestroyOnLoad(gameObject);
		
		//era melhor usar o bool, mas o unity nao salva
		converteBoolean = new bool[2];
		converteBoolean[0] = false;
		converteBoolean[1] = true;
		
		//seta o audio
		if(PlayerPrefs.HasKey("Audio")){
			// The stored value is 0 or 1, so the listener is either muted and paused or at full
			// volume.
			AudioListener.volume = PlayerPrefs.GetInt("Audio");
			if(AudioListener.volume > 0) AudioListener.pause = false;
			else AudioListener.pause = true;
		}
		else{
			AudioListener.volume = 1f;
			AudioListener.pause = false;
			PlayerPrefs.SetInt("Audio",(int)AudioListener.volume);
		}
		//seta a vibracao
		if(!PlayerPrefs.HasKey("Vibracao")){
			vibrar = true;
			PlayerPrefs.SetInt("Vibracao",1);
		}else vibrar = converteBoolean[PlayerPrefs.GetInt("Vibracao")];
	}
	
	public void AudioToggle(){
		//toggle do audio
		int audioInt = PlayerPrefs.GetInt("Audio");
		// Any stored value other than 1 switches audio on.
		if(audioInt == 1){
			audioInt = 0;
			AudioListener.pause = true;
		}
		else {
			audioInt = 1;
			AudioListener.pause = false;
		}
		AudioListener.volume = audioInt;
		PlayerPrefs.SetInt("Audio",(int)AudioListener.volume);
		print(PlayerPrefs.GetInt("Audio"));
		print(audioInt);
	}
	
	public void VibrateToggle(){
		int vibrarInt = PlayerPrefs.GetInt("Vibracao");
		if(vibrarInt == 1) vibrarInt = 0;
		else vibrarInt = 1;
		vibrar = converteBoolean[vibrarInt];
		PlayerPrefs.SetInt("Vibracao",vibrarInt);
		// Vibrates once when vibration is switched on, as feedback.
		if(vibrar) Handheld.Vibrate();
		else print("nao vibrar");
	}
	
	public bool Vibrar(){ return vibrar; }
}
