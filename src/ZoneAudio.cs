/*
 * Plays one of eight zone sounds when a Ball, MiniBall1 or MiniBall2 tag collides with this
 * object. The clip is chosen by state. Volumes come from the saved VolumeOfSound value. state is
 * copied once from ZoneCollider in Start. Later changes to stateColliderOfZone reach it only if
 * something writes this public field. Unity does not fix the order of Start calls between
 * components, so the copy may see either the serialized value or the 1 that ZoneCollider sets.
 */
using UnityEngine;

public class ZoneAudio : MonoBehaviour//Скрипт на зоне, для проигрования её звука
{
    [SerializeField]
    private AudioSource[] audioForStatesOfZone;//Массив для звуков с разных состояний зоны
    private ZoneCollider zoneColliderScript;//Компонент скрипта цвета зоны
    public int state;//Состояние зоны из другого скрипта
    private float _volume;//Громкость звуков

    void Start()
    {
        _volume = PlayerPrefs.GetFloat("VolumeOfSound", 1.0f);

        // The array needs at least eight entries, or indexing throws here.
        audioForStatesOfZone[0].volume = _volume;//Громкости звуков
        audioForStatesOfZone[1].volume = _volume;
        audioForStatesOfZone[2].volume = _volume;
        audioForStatesOfZone[3].volume = _volume;
        audioForStatesOfZone[4].volume = _volume;
        // Entries 5 to 7 get twice the stored volume. For example, 0.4 becomes 0.8.
        audioForStatesOfZone[5].volume = _volume * 2;
        audioForStatesOfZone[6].volume = _volume * 2;
        audioForStatesOfZone[7].volume = _volume * 2;

        // ZoneCollider must be on the same GameObject for this lookup to find it.
        zoneColliderScript = GetComponent<ZoneCollider>();

        state = zoneColliderScript.stateColliderOfZone;//Получаем состояние цвета зоны
    }

    void Update()
    {
        
    }    

    private void OnCollisionEnter2D(Collision2D collision)//Воспроизведение звука
    {
        if (collision.gameObject.tag == "Ball" || collision.gameObject.tag == "MiniBall1" || collision.gameObject.tag == "MiniBall2")//Если шарик касается зоны
        {
            // State n plays element n. Only states 0 to 7 are handled, so 8 or any other value
            // plays nothing.
            if (state == 0)
            {
                audioForStatesOfZone[0].Play();
            }
            else if (state == 1)
            {
                audioForStatesOfZone[1].Play();
            }
            else if (state == 2)
            {
                audioForStatesOfZone[2].Play();
            }
            else if (state == 3)
            {
                audioForStatesOfZone[3].Play();
            }
            else if (state == 4)
            {
                audioForStatesOfZone[4].Play();
            }
            else if (state == 5)
            {
                audioForStatesOfZone[5].Play();
            }
            else if (state == 6)
            {
                audioForStatesOfZone[6].Play();
            }
            else if (state == 7)
            {
                audioForStatesOfZone[7].Play();
            }
        }
    }
}
