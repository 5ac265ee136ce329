using UnityEngine;
using UnityEngine.UI;

public class MusicSettings : MonoBehaviour
{
    public Slider musicVolumeSlider;
    public Slider sfxVolumeSlider;
    public SoundSettings audioManager;// Ссылка на скрипт управления звуком

    void Start()
    {
        // Установка значений слайдеров громкости из audioManager
        musicVolumeSlider.value = audioManager.musicVolume;
        sfxVolumeSlider.value = audioManager.sfxVolume;
    }
}
