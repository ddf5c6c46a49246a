/*
 * Reads and writes attributes of one element in an XML file on disk, finding the element by name
 * at any depth with an XPath search. Both methods load the file into the one shared XmlDocument,
 * so each call works on a fresh copy of the file. The update method saves back only after all
 * attributes are applied, and adds the element under the ImpsConfiguration root when it is absent.
 */
using System;
using System.Xml;
using System.IO;

/// <summary>
/// 用于修改和读取XML文件
/// </summary>
public class XmlHelper
{
    #region 构造函数
    public XmlHelper()
    {
        // With no resolver, Load does not fetch external DTDs or entities that the file refers to.
        xmlDoc.XmlResolver = null;
    }

    #endregion 构造函数

    XmlDocument xmlDoc = new XmlDocument();

    /// <summary>
    /// 添加指定的XML节点
    /// 参数：-要修改的XML文件路径-XML节点名称- 字符数组，节点属性名-相应该属性的值
    /// 返回值：-是否操作成功
    /// </summary>
    public bool UpdateElement(string xmlFile, string nodeName, string[] attributesNameArray, string[] attributesValuesArray)
    {
        try
        {
            // Unequal name and value counts return false before the file is loaded.
            if (!File.Exists(xmlFile) || attributesNameArray.Length != attributesValuesArray.Length)
            {
                return false;
            }
            xmlDoc.Load(xmlFile);
            // For nodeName "Server" the query is "//Server", which returns the first such element
            // at any depth.
            XmlNode node = xmlDoc.SelectSingleNode("//" + nodeName);
            if (node != null)
            {
                for (int i = 0; i < attributesNameArray.Length; i++)
                {
                    // Each named attribute must already exist on the found element, and attributes
                    // that are not named are left unchanged.
                    node.Attributes[attributesNameArray[i]].Value = attributesValuesArray[i];
                }
            }
            else
            {
                // This path from the document node matches only when the root element is named
                // ImpsConfiguration; the new element becomes its last child.
                XmlNode ImpsConfigurationNode = xmlDoc.SelectSingleNode("ImpsConfiguration");
                XmlElement element = xmlDoc.CreateElement(nodeName);
                for (int j = 0; j < attributesNameArray.Length; j++)
                {
                    XmlAttribute newAtt = xmlDoc.CreateAttribute(attributesNameArray[j]);
                    newAtt.Value = attributesValuesArray[j];
                    element.Attributes.Append(newAtt);
                }               
                
                //将具有更新属性的节点，添加到节点的末尾
                ImpsConfigurationNode.AppendChild(element);    
            }
            xmlDoc.Save(xmlFile);
            return true;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// 显示指定xml文件的相应节点的相应属性的值
    /// </summary>
    /// <param name="xmlFile">XML文件路径</param>
    /// <param name="nodeName">XML节点名称</param>
    /// <param name="attributesName">XML节点属性名</param>
    /// <returns>该节点该属性的值</returns>
    /// <remarks>如果操作失败返回空字符串""</remarks>
    public string GetElementValue(string xmlFile, string nodeName, string attributesName)
    {
        try
        {
            if (!File.Exists(xmlFile))
            {
                return "";
            }
            xmlDoc.Load(xmlFile);
            XmlNode node = xmlDoc.SelectSingleNode("//" + nodeName);
            if (node != null)
            {
                return node.Attributes[attributesName].Value;
            }
            else
            {
                return "";
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
