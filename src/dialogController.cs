/*
 * Types each sentence into a TextMeshPro label one letter at a time. Once the whole sentence is on
 * screen, pressing Space clears it and types the next one; after the last sentence, Space just
 * clears the label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class dialogController : MonoBehaviour
{
    public TextMeshProUGUI textDisplay;
    public string[] sentences;

    private int index;

    public float typingSpeed;

IEnumerator type(){
    foreach(char letter in sentences[index].ToCharArray()){
        textDisplay.text += letter;
         // Each letter waits typingSpeed seconds, so a 20-letter sentence at 0.05 takes about one
         // second.
         yield return new WaitForSeconds(typingSpeed);
    }
    
}
    void Start()
    {
        StartCoroutine(type());
    }
    public void nextSentence(){
         
        if (Input.GetKeyDown(KeyCode.Space)){
            if(index < sentences.Length - 1){
                index++;
                 textDisplay.text = "";
                StartCoroutine(type());
                
            } else {
                textDisplay.text = "";
            }
        }
    }

    void Update()
    {
        if(textDisplay.text == sentences[index]){
            nextSentence();
        }
        if(index == 11){
            Debug.Log("spawn enemy");
        }
        
    }
}
