using UnityEngine;

/// <summary>
/// 특정 xml 문서의 태그가 시작 부분인지 끝 부분인지 판단할 수 있는 class
/// </summary>
public class TinyXmlReader
{
	/// <summary>
	/// xml 문서에대한 string
	/// </summary>
	private string xmlString = string.Empty;
    /// <summary>
    /// xml 문서의 tag
    /// </summary>
    public string tagName = string.Empty;
    /// <summary>
    /// xml 문서의 내용
    /// </summary>
    public string content = string.Empty;
    /// <summary>
    /// indexOf를 사용하기 위한 index
    /// </summary>
    private int idx = 0;
    /// <summary>
    /// xml 문서의 태그가 시작 부분인지 여부
    /// </summary>
    public bool isOpeningTag = false;

    /// <summary>
    /// 외부에서 넘겨 받은 string을 멤버 변수에 초기화
    /// </summary>
    /// <param name="newXmlString"></param>
	public TinyXmlReader( string newXmlString )
	{
		xmlString = newXmlString;
	}

    /// <summary>
    /// 특정 문자로부터 인덱스를 반환, 없으면 -1 반환
    /// </summary>
    /// <param name="_c"></param>
    /// <param name="_i"></param>
    /// <returns></returns>
	private int IndexOf(char _c, int _i)
	{
		for(int i = _i; i < xmlString.Length; i++)
		{
			if(xmlString[i] == _c)
			{
				return i;
			}
		}
		return -1;
	}
    /// <summary>
    /// xml 문서에서 읽기
    /// </summary>
    /// <returns></returns>
	public bool Read()
	{
		// For "<a x='1'> hi </a>", the first call gives tagName "a", opening, content "hi". The
		// second gives "a", closing.
		if(idx > -1)
        {
            idx = xmlString.IndexOf("<", idx);
        }
		// Once idx is -1 the end was reached, and every later call returns false.
		if(idx == -1)
        {
            return false;
        }
		
		//move pointer
		idx++;
		
		int idxEnd = IndexOf('>', idx);
		
		// The tag name ends at the first space or '>', whichever comes first, so attributes are
		// skipped.
		int tmpIdx = IndexOf(' ', idx);
		if(tmpIdx == -1 || idxEnd < tmpIdx)
        {
            tmpIdx = idxEnd;
        }
		if(idxEnd == -1)
        {
            return false;
        }
		
		//read tag name
		tagName = xmlString.Substring(idx, tmpIdx - idx);
		// The next search starts from this '>'.
		idx = idxEnd;
        
        //check opening tag
        if(tagName.StartsWith("/"))
		{
			isOpeningTag = false;
			tagName = tagName.Remove(0, 1); 
		}
		else
        {
            isOpeningTag = true;
        }
		
		//read content
		if(isOpeningTag)
		{
			//search for next tag
			int idxNextContent = xmlString.IndexOf("<", idx);
			// An opening tag with no later '<' ends reading. Content is the trimmed text between
			// '>' and the next '<'. Closing tags leave the previous content unchanged.
			if(idxNextContent == -1)
            {
                return false;
            }
			
			//read content
			content = xmlString.Substring(idx + 1, idxNextContent - idx - 1);
			
			//trim wihtespaces
			content = content.Trim();
		}
		
		return true;
	}
    /// <summary>
    /// xml 문서에 인자로 들어온 끝 부분을 같은 태그가 있는지 혹인
    /// </summary>
    /// <param name="endingTag"></param>
    /// <returns></returns>
	public bool Read( string endingTag )
	{
		// Returns false on the closing tag named endingTag, so a loop on Read("root") stops at
		// </root>.
		bool state = Read();
		if(tagName == endingTag && !isOpeningTag)
        {
            state = false;
        }
		
		return state;
	}
}
