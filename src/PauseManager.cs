/*
 * Lazily created singleton that pauses and resumes the game. Pause fades the music through a
 * Fabric parameter, stops time through TimeManager, calls Pause on each registered PausableEntity
 * and broadcasts GamePaused. Resume undoes each step, posts an unpause sound event and broadcasts
 * GameUnpaused.
 */
using UnityEngine;
using System.Collections.Generic;
using Fabric;

public class PauseManager {

    private static PauseManager _instance;

    private List<PausableEntity> _pausables;
    private bool _paused = false;

    public PauseManager()
    {
        _pausables = new List<PausableEntity>();
    }

    public static PauseManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PauseManager();
            }

            return _instance;
        }
    }

    public bool isPaused
    {
        get { return _paused; }
    }

    /// <summary>
    /// Duplicates are ignored, so each entity gets one call for each pause or resume.
    /// </summary>
    public void AddEntity(PausableEntity entity)
    {
        if (!_pausables.Contains(entity))
        {
            _pausables.Add(entity);
        }
    }

    public void RemoveEntity(PausableEntity entity)
    {
        _pausables.Remove(entity);
    }

    public void Pause()
    {
        FadeMusic();
        _paused = true;

        TimeManager.Pause();

        foreach (PausableEntity pe in _pausables)
        {
            pe.Pause();
        }

        Messenger.Invoke("GamePaused");
    }

    private void FadeMusic()
    {
        // PauseVolume is 1 while paused and 0 after resuming.
        EventManager.Instance.SetParameter("music/all_themes", "PauseVolume", 1.0f, null);
    }

    private void UnfadeMusic()
    {
        EventManager.Instance.SetParameter("music/all_themes", "PauseVolume", 0.0f, null);
    }

    public void Resume()
    {
        // Resume returns early unless the game is paused, so an unpaused game is not unfaded or
        // sent the unpause event.
        if (!_paused)
        {
            return;
        }

        UnfadeMusic();
        TimeManager.Unpause();
        _paused = false;

        foreach (PausableEntity pe in _pausables)
        {
            pe.Resume();
        }

        EventManager.Instance.PostEvent("common/unpause_game");
        
        Messenger.Invoke("GameUnpaused");
    }

}
