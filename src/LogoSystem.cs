/*
 * Plays a scramble-in effect on a label. Update calls NewText every Duration seconds, and each
 * call fills the label with random characters except at positions already locked to the real
 * letter of Text. Every SaveLetterTime seconds one more position is locked by SaveLetters. After
 * TotalTime the label shows Text and a message can be sent after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LogoSystem : MonoBehaviour {
    public enum EffectEnum 
    { 
        NoEffect,
        RandomLetter,
        LeftLetter,
        RightLeter,
    }

    public EffectEnum Effect;

    public bool PlayOnAwake;

    public UILabel Label;
    public string Text;

    public GameObject Target;
    public string Message;

    public float Duration = 0.01f;
    public float TotalTime = 0.7f;

    public float DelaySendMessage = 0.3f;
    float SaveDuration;
    float StartTime;

    List<int> SaveLetter = new List<int>();

    bool Enable;

    float SaveLetterTime;
    float TotalSaveLetterTime;

    IEnumerator Start()
    {

        // An automatic start waits one second first.
        yield return new WaitForSeconds(1);

        if (PlayOnAwake)     
            StartText();
     
    }

    

    public void StartText()
    {
        Enable = true;
        SaveLetter.Clear();

        // Random.Range with int arguments excludes its upper bound, so this picks only NoEffect,
        // RandomLetter or LeftLetter.
        int Rand = Random.Range(0, 3);
        print(Rand);
        Effect = (EffectEnum)Rand;

        SaveDuration = Duration;
        StartTime = Time.time;

        // Spreads the letter locks over TotalTime. With 0.7 s and a 7-letter Text, one position is
        // locked about every 0.1 - 0.01 = 0.09 s.
        SaveLetterTime = TotalTime/Text.Length - 0.01f;
        TotalSaveLetterTime =  Time.time;

        audio.Play();
    }


    void Update()
    {
        if (Enable)
        {
            SaveDuration -= Time.deltaTime;
            if (SaveDuration < 0)
            {
                NewText();
                SaveDuration = Duration;
            }
        }
    }

    void NewText()
    {
        string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789abcdefghijklmnopqrstuvwxyz";

        string Result =  string.Empty;

        bool isSave = false;

        // Each locked index shows its real character. Every other position gets a fresh random
        // character from Alphabet on each call, which makes the flicker.
        for (int i = 0; i < Text.Length; i++)
        {
            isSave = false;
            for (int s = 0; s < SaveLetter.Count; s++)
            {
                if (i == SaveLetter[s])
                {
                    Result += Text[SaveLetter[s]];
                    isSave = true;
                }
            }

            if(!isSave)
                Result += Alphabet[Random.Range(0, Alphabet.Length)];
        }

        Label.text = Result;

        // Once TotalTime has passed, the full Text is shown however many positions were locked,
        // and the effect stops.
        if (StartTime + TotalTime < Time.time)
        {
            Enable = false;
            Label.text = Text;


            if (Message != null)
            {
               // The message is sent DelaySendMessage seconds later through a timer rather than at
               // once.
               vp_Timer.In(DelaySendMessage, delegate
                {
                   Target.SendMessage(Message, SendMessageOptions.DontRequireReceiver);
               });
                
              
            }
        }

        if (SaveLetterTime + TotalSaveLetterTime < Time.time)
        {

            
            // With NoEffect, no position is ever locked, so random characters show until TotalTime
            // passes.
            if(Effect != EffectEnum.NoEffect)
            SaveLetters();

            TotalSaveLetterTime = Time.time;
        }
        
    }

    void SaveLetters()
    {
        int SaveNumer = 0;

        bool isNew = true;

        switch (Effect)
        {
            // LeftLetter locks the next index from the left; for example, with two positions
            // locked it picks index 2.
            case EffectEnum.LeftLetter: SaveNumer = SaveLetter.Count; break;
            case EffectEnum.RightLeter: SaveNumer = Text.Length - SaveLetter.Count; break;
            case EffectEnum.RandomLetter: SaveNumer = Random.Range(0, Text.Length); break;
        }

        // An index that is already locked is rejected, and the method calls itself to pick again.
        for (int i = 0; i < SaveLetter.Count; i++)
        {
            if (SaveLetter[i] == SaveNumer)
                isNew = false;
        }

        if (isNew)
            SaveLetter.Add(SaveNumer);
        else
            SaveLetters();
    }
}
