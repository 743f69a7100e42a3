/*
 * Serializable data classes: a string key-value pair, and an article with a title, a thumbnail and
 * a list of pages, each page holding an image URL and an audio URL.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class StringToString
{
    public string key;
    public string value;
}


[Serializable]
public class ArticleInfoStruct
{
    public string Title = string.Empty;

    public string ThumbImg = string.Empty;


    public List<ArticlePageStruct> PageList = new List<ArticlePageStruct>();
}

[Serializable]
public class ArticlePageStruct
{
    public string ImgUrl = string.Empty;

    public string AudioUrl = string.Empty;
}
