using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace DatabaseClient.DBHelper
{
    /// <summary>
    /// Holds only the result enum. The MySQL helper methods return status strings, not these
    /// values.
    /// </summary>
    public class DBHelperRelevant
    {
        public enum EXE_RESULT
        {
            [Description("OK")]
            OK = 0,
            [Description("NOK")]
            NOK = -1,
            [Description("INPUT_ERROR")]
            INPUT_ERROR = -2
        }

    };
        

    /// <summary>
    /// 新建表格内容类
    /// </summary>
    public class NewTableInfo
    {
        /// <summary>
        /// 数据库名字
        /// </summary>
        public string DatabaseName;

        /// <summary>
        /// 数据表名字
        /// </summary>
        public string TableName;

        /// <summary>
        /// 是否用主键
        /// </summary>
        public bool IsPrimaryKeyUse = true;

        /// <summary>
        /// 引擎类型
        /// </summary>
        public TableEngine tableEngine;


        /// <summary>
        /// 数据表所有的所有的字段信息 
        /// </summary>
        public List<TableFieldInfo> Fields = new List<TableFieldInfo>();

        /// <summary>
        /// 数据表所有的索引信息
        /// </summary>
        public List<TableIndexInfo> IndexInfo = new List<TableIndexInfo>();
    }

    /// <summary>
    /// 表格中字段类
    /// </summary>
    public class TableFieldInfo
    {

        /// <summary>
        /// 字段名称
        /// </summary>
        public string FieldName;

        /// <summary>
        /// 字段数据类型
        /// </summary>
        public DBDataType DbDataType;

        /// <summary>
        /// 数据长度
        /// </summary>
        public int DataLength;

        /// <summary>
        /// 字段是否可以为空
        /// </summary>
        public bool IsNull = true;

        /// <summary>
        /// 描述字段内容
        /// </summary>
        public string Comment;

        /// <summary>
        /// 字段默认值
        /// </summary>
        public string DefaultValue;

        /// <summary>
        /// 枚举类型关键字
        /// </summary>
        public List<string> enumInfo = new List<string>();

    }

    /// <summary>
    /// 表格中的索引字段内容类
    /// </summary>
    public class IndexFieldInfo
    {
        /// <summary>
        /// 索引字段名称
        /// </summary>
        public string FieldName;

        /// <summary>
        /// UNIQUE, INDEX & FULLTEXT  长度限制 -1代表不用加长度限制
        /// </summary>
        public int indexLength = -1;

        /// <summary>
        /// <br>生序:IndexOrder.ASC</br>
        /// <br>降序:IndexOrder.DESC </br>
        /// </summary>
        public IndexOrder Order = IndexOrder.ASC;
    }


    /// <summary>
    /// 枚举成员的描述文本，由EnumHelper.GetDescription读取
    /// </summary>
    internal class EnumDescriptionAttribute : DescriptionAttribute
    {
        public EnumDescriptionAttribute(string description) : base(description)
        {
        }
    }

    /// <summary>
    /// 枚举类型描述器件。如果没有描述，就直接调用枚举值的名称
    /// <example>
    ///     public enum CountType_Enum
    ///     {
    ///       [Description("总次数")]
    ///       SumCount = 0,
    ///       [Description("成功次数")]
    ///       SucceedCount = 1,
    ///       [Description("失败次数")]
    ///       FailCount = 2
    ///     };
    ///     public enum PassType_Enum
    ///     {
    ///       SumCount = 0,
    ///       SucceedCount = 1,
    ///       FailCount = 2
    ///     };
    /// </example>
    /// </summary>
    internal static class EnumHelper
    {
    
        /// <summary>
        /// Returns Description of the first DescriptionAttribute or EnumDescriptionAttribute on the
        /// member, or the member name if there is none. The CREATE statements take SQL keywords
        /// from these texts.
        /// </summary>
        public static string GetDescription(Enum value)
        {
            if (value == null)
            {
                throw new ArgumentException("value");
            }

            string description = value.ToString();
            // value must be a defined member. For an undefined numeric value ToString gives the
            // number, GetField returns null, and the next line throws NullReferenceException.
            FieldInfo fieldInfo = value.GetType().GetField(description);
            DescriptionAttribute[] attributes = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes != null && attributes.Length > 0)
            {
                // Only the first attribute is used if several are present.
                description = attributes[0].Description;
            }
            return description;
        }

    }

}
