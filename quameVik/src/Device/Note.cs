using System;

namespace quameVik.Device {
  #region 备忘录
  /// <summary>
  /// 备忘录定义
  /// </summary>
  /// <remarks>
  /// 只支持添加、修改、删除、同步
  /// </remarks>
  public class Note : BackupItem {

    private System.String m_Author;
    private System.String m_Content;
    private ContentType m_ContentType;
    private System.DateTime m_DateCreated;
    private System.DateTime m_DateModified;
    private System.String m_Subject;

    /// <summary>
    /// Author - 作者（同步时附加的值）
    /// </summary>
    public System.String Author {
      get { return m_Author; }
      set { m_Author = value; }
    }

    /// <summary>
    /// Content - 备忘录正文（可能为rtf格式） 
    /// </summary>
    public System.String Content {
      get { return m_Content; }
      set { m_Content = value; }
    }

    /// <summary>
    /// DataType - 备忘录格式
    /// </summary>
    public ContentType ContentType {
      get { return m_ContentType; }
      set { m_ContentType = value; }
    }

    /// <summary>
    /// DateCreaed - 创建时间
    /// </summary>
    public System.DateTime DateCreated {
      get { return m_DateCreated; }
      set { m_DateCreated = value; }
    }

    /// <summary>
    /// DateModified - 修改时间
    /// </summary>
    public System.DateTime DateModified {
      get { return m_DateModified; }
      set { m_DateModified = value; }
    }

    /// <summary>
    /// 标题（列表项显示）
    /// </summary>
    public System.String Subject {
      get { return m_Subject; }
      set { m_Subject = value; }
    }
  }
  #endregion

}
