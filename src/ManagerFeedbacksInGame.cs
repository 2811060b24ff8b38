/*
 * Shows short feedback images in five on-screen slots, each for 3 seconds. CheckForEmptySlot picks
 * the first free slot in order 1 to 5, marks it busy and starts that slot's coroutine. The
 * coroutine swaps the slot's idle image for the requested one, waits, swaps back and frees the
 * slot. The saved sound volume is applied to the level-up audio once in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerFeedbacksInGame : MonoBehaviour
{
    [SerializeField] private AudioSource audioForLevelUp;
    private float _volume;

    /// <summary>
    /// In every slot array, index 0 is the idle image shown when the slot is free, and indexes 1
    /// and up are the feedback images.
    /// </summary>
    [SerializeField] private GameObject[] imagesForSlot1;

    [SerializeField] private GameObject[] imagesForSlot2;

    [SerializeField] private GameObject[] imagesForSlot3;
   
    [SerializeField] private GameObject[] imagesForSlot4;
   
    [SerializeField] private GameObject[] imagesForSlot5;

    private bool slot1Empty = true;
    private bool slot2Empty = true;
    private bool slot3Empty = true;
    private bool slot4Empty = true;
    private bool slot5Empty = true;

    // Start is called before the first frame update
    void Start()
    {
        _volume = PlayerPrefs.GetFloat("VolumeOfSound", 1.0f);
        audioForLevelUp.volume = _volume;
    }

    /// <summary>
    /// wichOneOfFeedbacks indexes each slot's image array, so it must be at least 1 and below the
    /// array length; a value of 0 hides the idle image and then immediately shows it again.
    /// </summary>
    public void CheckForEmptySlot(int wichOneOfFeedbacks)
    {
        
        if (slot1Empty)
        {
            slot1Empty = false;
            StartCoroutine(Slot1ShowingTheFeedback(wichOneOfFeedbacks));
        }
        else
        {
            if(slot2Empty)
            {
                slot2Empty = false;
                StartCoroutine(Slot2ShowingTheFeedback(wichOneOfFeedbacks));
            }
            else
            {
                if (slot3Empty)
                {
                    slot3Empty = false;
                    StartCoroutine(Slot3ShowingTheFeedback(wichOneOfFeedbacks));
                }
                else
                {
                    if (slot4Empty)
                    {
                        slot4Empty = false;
                        StartCoroutine(Slot4ShowingTheFeedback(wichOneOfFeedbacks));
                    }
                    else
                    {
                        if (slot5Empty)
                        {
                            slot5Empty = false;
                            StartCoroutine(Slot5ShowingTheFeedback(wichOneOfFeedbacks));
                        }
                        else
                        {
                            // When all five slots are busy, slot 1 is started again while its
                            // earlier coroutine still runs. Each coroutine later hides only its
                            // own image, shows the idle image and sets slot1Empty back to true.
                            slot1Empty = false;
                            StartCoroutine(Slot1ShowingTheFeedback(wichOneOfFeedbacks));
                        }
                    }
                }
            }
        }
    }

    IEnumerator Slot1ShowingTheFeedback(int wichOneOfFeedbacks)
    {
        imagesForSlot1[0].SetActive(false);
        imagesForSlot1[wichOneOfFeedbacks].SetActive(true);
        
        // WaitForSeconds uses scaled time, so the 3-second display lasts longer or shorter if
        // Time.timeScale changes.
        yield return new WaitForSeconds(3);
        imagesForSlot1[wichOneOfFeedbacks].SetActive(false);
        imagesForSlot1[0].SetActive(true);

        // The slot is freed only after the idle image is back, so a new feedback never starts
        // while this one is still showing.
        slot1Empty = true;
        yield return null;
    }

    IEnumerator Slot2ShowingTheFeedback(int wichOneOfFeedbacks)
    {
        imagesForSlot2[0].SetActive(false);
        imagesForSlot2[wichOneOfFeedbacks].SetActive(true);

        yield return new WaitForSeconds(3);
        imagesForSlot2[wichOneOfFeedbacks].SetActive(false);
        imagesForSlot2[0].SetActive(true);

        slot2Empty = true;
        yield return null;
    }

    IEnumerator Slot3ShowingTheFeedback(int wichOneOfFeedbacks)
    {
        imagesForSlot3[0].SetActive(false);
        imagesForSlot3[wichOneOfFeedbacks].SetActive(true);

        yield return new WaitForSeconds(3);
        imagesForSlot3[wichOneOfFeedbacks].SetActive(false);
        imagesForSlot3[0].SetActive(true);

        slot3Empty = true;
        yield return null;
    }

    IEnumerator Slot4ShowingTheFeedback(int wichOneOfFeedbacks)
    {
        imagesForSlot4[0].SetActive(false);
        imagesForSlot4[wichOneOfFeedbacks].SetActive(true);

        yield return new WaitForSeconds(3);
        imagesForSlot4[wichOneOfFeedbacks].SetActive(false);
        imagesForSlot4[0].SetActive(true);

        slot4Empty = true;
        yield return null;
    }

    IEnumerator Slot5ShowingTheFeedback(int wichOneOfFeedbacks)
    {
        imagesForSlot5[0].SetActive(false);
        imagesForSlot5[wichOneOfFeedbacks].SetActive(true);

        yield return new WaitForSeconds(3);
        imagesForSlot5[wichOneOfFeedbacks].SetActive(false);
        imagesForSlot5[0].SetActive(true);

        slot5Empty = true;
        yield return null;
    }
}
