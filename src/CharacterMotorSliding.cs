/*
 * Serializable settings holder for sliding: an on switch, the sliding speed, and the sideways and
 * speed control factors.
 */
using System;
using UnityEngine;

[Serializable]
public class CharacterMotorSliding
{
    public	 bool  enabled =  true ;
    public	 float  slidingSpeed =  15 ;
    public	 float  sidewaysControl =  1.0f ;
    public	 float  speedControl =  0.4f ;
}
