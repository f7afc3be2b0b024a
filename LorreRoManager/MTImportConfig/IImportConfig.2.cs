namespace MTImportConfig
{
    /// <summary>
    /// 配置器接口
    /// </summary>
    public interface IImportConfig
    {
        /// <summary>
        /// 获取配置代码
        /// </summary>
        string Code
        {
            // Selects the configuration section and is passed on to every factory.
            get;
        }

        /// <summary>
        /// 根据字段标题获取字段实体
        /// </summary>
        /// <param name="fieldCaption">字段标题</param>
        /// <returns>字段实体</returns>
        FieldEntity GetFieldEntityFromFieldCaption(string fieldCaption);

        /// <summary>
        /// 根据字段名获取字段实体
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <returns>字段实体</returns>
        FieldEntity GetFieldEntityFromFieldName(string fieldName);
            

        /// <summary>
        /// 加载设置
        /// </summary>
        /// <returns>设置是否成功</returns>
        bool LoadSettings();

        /// <summary>
        /// 保存设置
        /// </summary>
        /// <returns>设置是否成功</returns>
        bool SaveSettings();




        /// <summary>
        /// 隐藏对话框
        /// </summary>
        bool IsDlgHide
        {
            set;
            get;
        }

        /// <summary>
        /// 是否自动启动
        /// </summary>
        bool IsStartDelay
        {
            set;
            get;
        }

        /// <summary>
        /// 启动时间
        /// </summary>
        int DelayTime
        {
            set;
            get;
        }
        
        /// <summary>
        /// 解析类名
        /// </summary>
        string ParseMethod
        {
            set;
            get;
        }

        /// <summary>
        /// 输出类名
        /// </summary>
        string OutputMethod
        {
            // Passed to OutputFactory as a class name, so it must be a full type name found in
            // OutputAssembly.
            set;
            get;
        }

        /// <summary>
        /// 文件转入的类名
        /// </summary>
        string ImportMethod
        {
            set;
            get;
        }
        
        /// <summary>
        /// 输出程序集名
        /// </summary>
        string OutputAssembly
        {
            // Loaded with Assembly.Load, so this is an assembly name rather than a file path.
            set;
            get;
        }

        /// <summary>
        /// 文件转入的程序集名
        /// </summary>
        string ImportAssembly
        {
            // Loaded with Assembly.Load, so this is an assembly name rather than a file path.
            set;
            get;
        }

        /// <summary>
        /// 文件解析的程序集名
        /// </summary>
        string ParseAssembly
        {
            set;
            get;
        }
    }
}
