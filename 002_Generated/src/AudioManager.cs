/*
 * Plays audio through one AudioSource per AudioType, created on this GameObject in Awake, with
 * clips loaded by the path Audio/<id> through AssetBundleLoader and cached by name. Each source's
 * output volume is its stored per-play volume times a category scale: the Bgm scale, the Ambient
 * scale, or the sound scale for every other type and for caller-supplied AudioSources. Playing a
 * different clip with a positive fadeDuration hands off to coroutines that fade the old clip out,
 * wait out the delay, then fade the new one in on unscaled time. The static Instace is set in
 * Awake, cleared in OnDestroy, and may be null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    struct AudioQueueItem
    {
        public string m_clipName;
        public float m_volume;
        public float m_pitch;
        public float m_delay;

        public AudioQueueItem(string clipName, float volume, float pitch, float delay)
        {
            this.m_clipName = clipName;
            this.m_volume = volume;
            this.m_pitch = pitch;
            this.m_delay = delay;
        }
    }

    public class AudioClipInfo
    {
        public AudioClip m_clip;

        public AudioClipInfo(AudioClip clip)
        {
            m_clip = clip;
        }
    }

    /// <summary>
    /// Per-type state: m_volume is the requested volume before the category scale, kept so a scale
    /// change can recompute the source's volume as m_volume times the new scale.
    /// </summary>
    class AudioSourceInfo
    {
        public AudioSource m_source;
        public float m_volume = 1f;

        public AudioSourceInfo(AudioSource source)
        {
            m_source = source;
        }
    }

    /// <summary>
    /// Filled lazily by GetClipInfo; nothing in this class removes entries, so loaded clips stay
    /// referenced for this component's lifetime.
    /// </summary>
    Dictionary<string, AudioClipInfo> m_audioClipInfoDIc = new Dictionary<string, AudioClipInfo>();
    /// <summary>
    /// Holds a source for each AudioType from AS_Bgm up to, not including, AS_Max once Init has
    /// run; StopAll and OnDestroy index every type without checking.
    /// </summary>
    Dictionary<AudioType, AudioSourceInfo> m_audioSourceInfoDIc = new Dictionary<AudioType, AudioSourceInfo>();
    private List<AudioQueueItem> m_playQueueList = new List<AudioQueueItem>();

    private float m_bgmVolumeScale = 1f;
    private float m_ambientVolumeScale = 1f;
    private float m_soundVolumeScale = 1f;


	public static AudioManager Instace { get; set; }
    //背景音乐音量
    public float BgmVolume
    {
        get { return m_bgmVolumeScale; }
        // A scale of zero or below clamps to 0 and pauses the Bgm source instead of only silencing
        // it. A positive scale reapplies the volume and calls ResumeSound, which also starts a
        // stopped Bgm source that still holds a clip. Example: setting -2 stores 0 and pauses.
        set { m_bgmVolumeScale = Mathf.Max(0, value); 
        if (m_bgmVolumeScale > 0)
        {
            AudioSourceInfo bgmSource = m_audioSourceInfoDIc[AudioType.AS_Bgm];
            bgmSource.m_source.volume = bgmSource.m_volume * m_bgmVolumeScale;
            this.ResumeSound(AudioType.AS_Bgm);
        }
        else 
        {	    
	        this.PauseSound(AudioType.AS_Bgm);
        }} 
    }

    public float BgmPitch
    {
        // Pitch is read and written straight on the Bgm source with no range check.
        get { return m_audioSourceInfoDIc[AudioType.AS_Bgm].m_source.pitch; }
        set { m_audioSourceInfoDIc[AudioType.AS_Bgm].m_source.pitch=value;} 
    }

    //环境音乐音量
    public float AmbientVolume
    {
        get { return m_ambientVolumeScale; }
        // Same clamp, pause and resume rules as BgmVolume, applied to the Ambient source.
        set { m_ambientVolumeScale = Mathf.Max(0, value); 
        if (m_ambientVolumeScale > 0)
        {
            AudioSourceInfo ambientSource = m_audioSourceInfoDIc[AudioType.AS_Ambient];
            ambientSource.m_source.volume = ambientSource.m_volume * m_ambientVolumeScale;
            this.ResumeSound(AudioType.AS_Ambient);
        }
        else 
        {
	        this.PauseSound(AudioType.AS_Ambient);
        }}
    }

    public float AmbientPitch
    {
        get { return m_audioSourceInfoDIc[AudioType.AS_Ambient].m_source.pitch; }
        set { m_audioSourceInfoDIc[AudioType.AS_Ambient].m_source.pitch=value;} 
    }

    //音效音量
    public float SoundVolume
    {
        get { return m_soundVolumeScale; }
        set
        {
            // Unlike the Bgm and Ambient setters, zero here only silences: every other type's
            // source is rescaled but none is paused, and AudioSources passed in by callers are not
            // reached.
            m_soundVolumeScale = Mathf.Max(0, value);
            foreach (KeyValuePair<AudioType, AudioSourceInfo> item in m_audioSourceInfoDIc)
            {
                if (item.Key != AudioType.AS_Bgm && item.Key != AudioType.AS_Ambient)
                {
                    item.Value.m_source.volume = item.Value.m_volume * m_soundVolumeScale;
                }
            }
        }
    }

    void Awake()
    {
		AudioManager.Instace = this;
        this.Init();
    }

	void Init() 
    {
        // Steps through every integer value from AS_Bgm up to AS_Max, which itself gets no source;
        // each step adds a separate AudioSource component to this GameObject.
        for (AudioType item = AudioType.AS_Bgm; item < AudioType.AS_Max; item++)
        {
            AudioSourceInfo source = new AudioSourceInfo(this.gameObject.AddComponent<AudioSource>());
            // Only Bgm and Ambient loop by default; SetAudioSourceMode can change this per type.
            source.m_source.loop = item == AudioType.AS_Bgm || item == AudioType.AS_Ambient;
            m_audioSourceInfoDIc[item] = source;
        }

        if (this.GetComponent<AudioListener>() == null)
        {
            this.gameObject.AddComponent<AudioListener>();
        }
    }

    void OnDestroy()
    {
        m_playQueueList.Clear();
        for (AudioType item = AudioType.AS_Bgm; item < AudioType.AS_Max; item++)
        {
            m_audioSourceInfoDIc[item].m_source.clip = null;
        }
        m_audioSourceInfoDIc.Clear();

        AudioManager.Instace = null;
    }

	//播放声音(sourceType, 播放器类型; soundId, 音乐Id; volume, 音乐播放音量; delayTime, 播放延时; fadeDuration, 音乐混响的间隔; pitch, 音调; forceWaitStop, 强行等待播放)
    public void PlaySound(AudioType sourceType, int soundId, float volume = 1, float delayTime = 0f, float fadeDuration = 0f, float pitch = 1f, bool forceWaitStop = true)
    {
        // Passes every argument explicitly, so PlaySoundDeferred's own defaults never apply from
        // here; e.g. PlaySound(AudioType.AS_Bgm, 3) plays Audio/3 with no fade and forceWaitStop
        // true.
        this.PlaySoundDeferred(sourceType, this.GetClipName(soundId), volume, delayTime, fadeDuration, pitch, forceWaitStop);
    }


    public void PlaySound(AudioSource audio, int soundId, float volume = 1, float delayTime = 0f, float fadeDuration = 0f, float pitch = 1f, bool forceWaitStop = true)
    {
        if (null == audio)
        {
            throw new Exception("the audioSource is null!");
        }
        this.PlaySoundDeferred(audio, this.GetClipName(soundId), volume, delayTime, fadeDuration, pitch, forceWaitStop);
    }

    //声音暂停
    public void PauseSound(AudioType sourceType)
    {
        if (!m_audioSourceInfoDIc.ContainsKey(sourceType))
        {
            return;
        }
        AudioSourceInfo source = m_audioSourceInfoDIc[sourceType];
        if (source.m_source == null)
            return;
        if (source.m_source.isPlaying)
        {
            source.m_source.Pause();
        }
    }

	//声音恢复
    public void ResumeSound(AudioType sourceType)
    {
        if (!m_audioSourceInfoDIc.ContainsKey(sourceType))
        {
            return;
        }
        AudioSourceInfo source = m_audioSourceInfoDIc[sourceType];
        if (source.m_source == null)
            return;
        // The Unity object test requires an assigned clip, so a source that has never been given a
        // clip stays silent.
        if (source.m_source.clip && !source.m_source.isPlaying)
        {
            source.m_source.Play();
        }
    }

	//声音停止
    public void StopSound(AudioType sourceType, float fadeDuration = 0.25f)
    {
        if (!m_audioSourceInfoDIc.ContainsKey(sourceType))
        {
            return;
        }
        AudioSourceInfo source = m_audioSourceInfoDIc[sourceType];
        if (source.m_source == null)
	        return;
        // A source that is not playing is left as is; a positive fadeDuration fades it out over
        // that many unscaled seconds before Stop, and 0 or less stops at once.
        if (source.m_source.isPlaying)
        {
            // 停止
            if (fadeDuration > 0f)
            {
                StartCoroutine(DoStopSound(source, fadeDuration));
            }
            else
            {
                source.m_source.Stop();
            }
        }
    }

    //停止播放所有声音
    public void StopAll()
    {
        this.m_playQueueList.Clear();
        for (AudioType item = AudioType.AS_Bgm; item < AudioType.AS_Max; item++)
        {
            m_audioSourceInfoDIc[item].m_source.Stop();
        }
    }

    //根据类型，设置pitch值（可用于声音加速减速播放）
    public void SetAudioSourcePitch(AudioType sourceType, float pitch)
    {
        if (!m_audioSourceInfoDIc.ContainsKey(sourceType))
        {
            return;
        }
        AudioSourceInfo sourceInfo = m_audioSourceInfoDIc[sourceType];
        sourceInfo.m_source.pitch = pitch;
    }

    //根据类型，设置音量大小
    public void SetAudioSourceVolume(AudioType sourceType, float volume)
    {
        if (!m_audioSourceInfoDIc.ContainsKey(sourceType))
        {
            return;
        }
        AudioSourceInfo source = m_audioSourceInfoDIc[sourceType];
        if (source.m_source == null)
            return;
        // Ambient sources are scaled here by AmbientVolume, background by the background volume.
        float volumeScale = sourceType == AudioType.AS_Bgm ? m_bgmVolumeScale : sourceType == AudioType.AS_Ambient ? m_ambientVolumeScale : m_soundVolumeScale;
        // The unscaled volume is stored so the category setters can rescale later; e.g. volume 0.5
        // on an effect source with SoundVolume 0.8 gives 0.4.
        source.m_volume = volume;
        source.m_source.volume = source.m_volume * volumeScale;
    }

    //根据声音类型，是否设置循环播放
    public void SetAudioSourceMode(AudioType sourceType, bool isLoop)
    {
        if (!m_audioSourceInfoDIc.ContainsKey(sourceType))
        {
            return;
        }
        AudioSourceInfo sourceInfo = m_audioSourceInfoDIc[sourceType];
        if (sourceInfo.m_source == null)
            return;

        sourceInfo.m_source.loop = isLoop;
    }

    //判断声音是否正在播放
    public bool IsPlaying(AudioType sourceType)
    {
        if (!m_audioSourceInfoDIc.ContainsKey(sourceType))
        {
            return false;
        }
        AudioSource source = m_audioSourceInfoDIc[sourceType].m_source;
        if (source == null)
            return false;
        AudioClip clip = source.clip;
        if (clip && source.isPlaying)
        {
            return true;
        }
        return false;
    }

    public string GetClipName(int soundId)
    {
        // Example: id 12 becomes the path Audio/12, which is also the cache key.
        return "Audio/" + soundId;
    }

    /// <summary>
    /// Returns the clip itself: the first request for a name loads it through AssetBundleLoader and
    /// caches it, and later requests hit the cache. A failed load is not cached, so it is retried
    /// on every call. Null or empty names return null.
    /// </summary>
    public AudioClip GetClipInfo(string clipName)
    {
        if (!string.IsNullOrEmpty(clipName))
        {
            if (!m_audioClipInfoDIc.ContainsKey(clipName))
            {
                AudioClip clip = AssetBundleLoader.Load<AudioClip>(clipName);
                if (null == clip)
                {
                    return null;
                }
                m_audioClipInfoDIc.Add(clipName, new AudioClipInfo(clip));
                return clip;
            }
            return m_audioClipInfoDIc[clipName].m_clip;
        }
        return null;
    }


    /// <summary>
    /// Does nothing for an unknown type or a clip that cannot load. If the clip is already on the
    /// source, volume and pitch are updated inline; a new clip either goes to DoPlaySound when
    /// fadeDuration is positive or is swapped in at once. delayTime is honoured only on the
    /// DoPlaySound path.
    /// </summary>
    void PlaySoundDeferred(AudioType sourceType, string clipName, float volume = 1f, float delayTime = 0f, float fadeDuration = 0.25f, float pitch = 1f, bool forceWaitStop = false)
    {
        if (!m_audioSourceInfoDIc.ContainsKey(sourceType))
        {
            return;
        }
        AudioClip clip = GetClipInfo(clipName);
        if (clip)
        {
            AudioSourceInfo sourceInfo = m_audioSourceInfoDIc[sourceType];
            if (sourceInfo.m_source == null)
                return;
            if (sourceInfo.m_source.clip == clip)
            {
                sourceInfo.m_volume = volume;
                float soundVolume = (sourceType == AudioType.AS_Bgm) ? m_bgmVolumeScale : sourceType == AudioType.AS_Ambient ? m_ambientVolumeScale : this.m_soundVolumeScale;
                sourceInfo.m_source.volume = sourceInfo.m_volume * soundVolume;
                sourceInfo.m_source.pitch = pitch;
                // Play is called only when the category scale is positive, and then only if no
                // fade was asked for or the source is idle; with a fade, a clip already playing
                // just takes the new volume and pitch.
                if (soundVolume > 0)
                    if (Mathf.Approximately(fadeDuration, 0) || !sourceInfo.m_source.isPlaying)
                        sourceInfo.m_source.Play();
            }
            else
            {
                if (fadeDuration > 0f)
                {
                    StartCoroutine(DoPlaySound(sourceType, clip, volume, delayTime, fadeDuration, pitch, forceWaitStop));
                }
                else
                {
                    sourceInfo.m_volume = volume;
                    float volumeScale = (sourceType == AudioType.AS_Bgm) ? m_bgmVolumeScale : sourceType == AudioType.AS_Ambient ? m_ambientVolumeScale : this.m_soundVolumeScale;
                    sourceInfo.m_source.clip = clip;
                    sourceInfo.m_source.volume = sourceInfo.m_volume * volumeScale;
                    sourceInfo.m_source.pitch = pitch;
                    // Clip, volume and pitch are assigned even at zero scale, so a later positive
                    // BgmVolume or AmbientVolume can start it through ResumeSound.
                    if (volumeScale > 0)
                        sourceInfo.m_source.Play();
                }
            }
        }
    }

    /// <summary>
    /// Wraps the caller's source in a fresh AudioSourceInfo on each call, so its volume is not
    /// remembered between calls, and always scales by SoundVolume.
    /// </summary>
    void PlaySoundDeferred(AudioSource source, string clipName, float volume = 1f, float delayTime = 0f, float fadeDuration = 0.25f, float pitch = 1f, bool forceWaitStop = false)
    {
        if (null == source)
        {
            return;
        }
        AudioClip clip = GetClipInfo(clipName);
        if (clip)
        {
            AudioSourceInfo sourceInfo = new AudioSourceInfo(source);
            if (sourceInfo.m_source == null)
                return;
            if (sourceInfo.m_source.clip == clip)
            {
                sourceInfo.m_volume = volume;
                sourceInfo.m_source.volume = sourceInfo.m_volume * this.m_soundVolumeScale;
                sourceInfo.m_source.pitch = pitch;
                // Here the requested volume, not the sound scale, decides whether Play is called;
                // the new-clip branch below checks the scale instead.
                if (volume > 0)
                    if (Mathf.Approximately(fadeDuration, 0) || !sourceInfo.m_source.isPlaying)
                        sourceInfo.m_source.Play();
            }
            else
            {
                if (fadeDuration > 0f)
                {
                    StartCoroutine(DoPlaySound(source, clip, volume, delayTime, fadeDuration, pitch, forceWaitStop));
                }
                else
                {
                    sourceInfo.m_volume = volume;
                    sourceInfo.m_source.clip = clip;
                    sourceInfo.m_source.volume = sourceInfo.m_volume * this.m_soundVolumeScale;
                    sourceInfo.m_source.pitch = pitch;
                    if (this.m_soundVolumeScale > 0)
                        sourceInfo.m_source.Play();
                }
            }
        }
    }


    /// <summary>
    /// If the source already plays this clip, the coroutine exits; if it plays another clip, it
    /// waits for DoStopSound to fade that one out; if idle with forceWaitStop set, it still waits
    /// fadeDuration. It then assigns the clip and, when the category scale is positive, waits
    /// delayTime, plays and ramps volume linearly up from 0. Example: fadeDuration 0.5 at 0.25 s
    /// gives m_volume times scale times 0.5.
    /// </summary>
    IEnumerator DoPlaySound(AudioType sourceType, AudioClip clip, float volume, float delayTime = 0f, float fadeDuration = 0f, float pitch = 1f, bool forceWaitStop = false)
    {
        AudioSourceInfo sourceInfo = m_audioSourceInfoDIc[sourceType];
        if (sourceInfo.m_source.isPlaying)
        {
            if (sourceInfo.m_source.clip == clip)
            {
                yield break;
            }
            yield return StartCoroutine(DoStopSound(sourceInfo, fadeDuration));
        }
        else
        {
            if (forceWaitStop)
                yield return new WaitForSeconds(fadeDuration);
        }
        if (sourceInfo.m_source == null)
            yield break;
        sourceInfo.m_volume = volume;
        sourceInfo.m_source.pitch = pitch;
        sourceInfo.m_source.clip = clip;

        float soundvolumeScale = (sourceType == AudioType.AS_Bgm) ? m_bgmVolumeScale : sourceType == AudioType.AS_Ambient ? m_ambientVolumeScale : this.m_soundVolumeScale;
        if (soundvolumeScale > 0)
        {
            // The delay and the forceWaitStop wait use WaitForSeconds, which follows
            // Time.timeScale, while the fade below measures unscaled time.
            yield return new WaitForSeconds(delayTime);
            sourceInfo.m_source.Play();
            float startTime = Time.unscaledTime;
            float durationTime = Time.unscaledTime - startTime;
            while (durationTime < fadeDuration)
            {
                if (sourceInfo.m_source == null)
                    yield break;
                float volumeScale = Mathf.Lerp(0, 1, durationTime / fadeDuration);
                sourceInfo.m_source.volume = sourceInfo.m_volume * soundvolumeScale * volumeScale;
                yield return null;
                durationTime = Time.unscaledTime - startTime;
            }
        }
        if (sourceInfo.m_source == null)
            yield break;
        // Ends at exactly the full scaled volume; with zero scale the loop is skipped, so the clip
        // is assigned at volume 0 without playing.
        sourceInfo.m_source.volume = sourceInfo.m_volume * soundvolumeScale;
    }

    /// <summary>
    /// Same flow for a caller's source, scaled by SoundVolume, but with no scale check: it always
    /// plays after the delay.
    /// </summary>
    IEnumerator DoPlaySound(AudioSource source, AudioClip clip, float volume, float delayTime = 0f, float fadeDuration = 0f, float pitch = 1f, bool forceWaitStop = false)
    {
        AudioSourceInfo sourceInfo = new AudioSourceInfo(source);
        if (sourceInfo.m_source.isPlaying)
        {
            if (sourceInfo.m_source.clip == clip)
            {
                yield break;
            }
            yield return StartCoroutine(DoStopSound(sourceInfo, fadeDuration));
        }
        else
        {
            if (forceWaitStop)
                yield return new WaitForSeconds(fadeDuration);
        }
        if (sourceInfo.m_source == null)
            yield break;
        sourceInfo.m_volume = volume;
        sourceInfo.m_source.pitch = pitch;
        sourceInfo.m_source.clip = clip;

        yield return new WaitForSeconds(delayTime);
        sourceInfo.m_source.Play();
        float startTime = Time.unscaledTime;
        float durationTime = Time.unscaledTime - startTime;
        while (durationTime < fadeDuration)
        {
            if (sourceInfo.m_source == null)
                yield break;
            float volumeScale = Mathf.Lerp(0, 1, durationTime / fadeDuration);
            sourceInfo.m_source.volume = sourceInfo.m_volume * this.m_soundVolumeScale * volumeScale;
            yield return null;
            durationTime = Time.unscaledTime - startTime;
        }
        if (sourceInfo.m_source == null)
            yield break;
        sourceInfo.m_source.volume = sourceInfo.m_volume * this.m_soundVolumeScale;
    }

    /// <summary>
    /// Ramps a fade factor linearly from 1 to 0 over fadeDuration unscaled seconds, then stops. It
    /// quits early if the source is destroyed or its clip was replaced, so a newer clip swapped in
    /// mid-fade is not stopped. Example: fadeDuration 0.25 at 0.1 s gives a factor of 0.6.
    /// </summary>
    IEnumerator DoStopSound(AudioSourceInfo sourceInfo, float fadeDuration)
    {
        AudioClip stopClip = sourceInfo.m_source.clip;
        float startTime = Time.unscaledTime;
        float durationTime = Time.unscaledTime - startTime;
        while (durationTime < fadeDuration)
        {
            if (sourceInfo.m_source == null || sourceInfo.m_source.clip != stopClip)
                yield break;
            float volumeScale = Mathf.Lerp(1, 0, durationTime / fadeDuration);
            sourceInfo.m_source.volume = sourceInfo.m_volume * this.m_bgmVolumeScale * volumeScale;
            yield return null;
            durationTime = Time.unscaledTime - startTime;
        }
        if (sourceInfo.m_source == null || sourceInfo.m_source.clip != stopClip)
            yield break;
        sourceInfo.m_source.Stop();
    }
}
