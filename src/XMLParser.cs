/*
 * Pulls the comma-separated content of the first MSG element out of a string; nested elements and
 * attributes are not parsed. The text between the first opening and first closing tag is cut out,
 * trimmed and split on commas. XMLTag is a separate holder of a name, a value and a child list.
 */
using System;
using UnityEngine;
//------------------------------------------------------------------------------
// class XMLTag
//------------------------------------------------------------------------------
/**
 * XMLTag Class.
 */
//------------------------------------------------------------------------------
[Serializable]
public class XMLTag {
    public UnityScript.Lang.Array Children;
    public string Name;
    public object Value;
    
    public XMLTag(string aName, object aValue) {
        Children = new UnityScript.Lang.Array();
        Name = aName;
        Value = aValue;
    }
}
//------------------------------------------------------------------------------
// class XMLParser
//------------------------------------------------------------------------------
/**
 * XML Parser.
 */
//------------------------------------------------------------------------------
[Serializable]
public class XMLParser {
    public virtual string[] ParseString(string aXMLString) {
        string[] temp = GetElementAttributes(aXMLString,"MSG");
       
       return temp;
    }
    
    
    //--------------------------------------------------------------------------
    /**
     * Parser.
    * 
    * @param   aXMLString  Parser Target
     */
    //--------------------------------------------------------------------------
    private string[] GetElementAttributes(string aXMLString, string aElementName)
    {
        //--------------------------------------
        // get Element Attribute string
        //--------------------------------------
        int openTag = aXMLString.IndexOf("<" + aElementName + ">");
        // Only the first occurrence of each tag counts, so a closing tag before the first opening
        // one fails the check below.
        int closeStartTag = aXMLString.IndexOf("</" + aElementName + ">");

        if((0 <= openTag) && (openTag < closeStartTag)) {
            // Skips the opening tag, which is the name plus two brackets long. For "<MSG>a,
            // b</MSG>", openTag is 0, i is 5, the close tag is at 9 and len is 4, giving "a, b".
            int i = openTag + 2 + aElementName.Length;
            int len = closeStartTag - i;
            string aAttrString = aXMLString.Substring(i,len);

            //--------------------------------------
            // trim
            //--------------------------------------
            aAttrString = aAttrString.Trim();

            //--------------------------------------
            // separate attributes by ','
            //--------------------------------------
            string[] aAttributes = aAttrString.Split(","[0]);

            // Parts are not trimmed one by one, so "a, b" gives "a" and " b"; empty content gives
            // one empty string.
            return aAttributes;
        } else {
            // A missing tag, or a closing tag first, gives null rather than an empty array.
            return null;
        }
    }
}
