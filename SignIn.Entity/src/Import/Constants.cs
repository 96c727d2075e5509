namespace SignIn.Entity.Import
{
    /// <summary>
    /// 导入方式
    /// </summary>
    public enum ImportMode
    {
        /// <summary>
        /// 更新已存在的并新增不存在的
        /// </summary>
        UpdateAndInsert = 0,
        /// <summary>
        /// 仅更新已存在的
        /// </summary>
        OnlyUpdate = 1,
        // Names the other parts use for these values.
        Update = OnlyUpdate,
        UpdateJoinInfo = UpdateAndInsert,
    }

    /// <summary>
    /// 导入状态
    /// </summary>
    public enum ImportState
    {
        /// <summary>
        /// 未开始
        /// </summary>
        Unstarted = 0,

        /// <summary>
        /// 进行中
        /// </summary>
        Running = 1,

        /// <summary>
        /// 完成
        /// </summary>
        Completed = 2,

        /// <summary>
        /// 出错
        /// </summary>
        Error = 3,

        /// <summary>
        /// 取消
        /// </summary>
        Cancelled = 5,
        // Names the other parts use for these values.
        Waiting = Unstarted,
        Executing = Running,
        Complete = Completed,
    }

    /// <summary>
    /// 导入数据操作类型
    /// </summary>
    public enum ImportDataOperateType
    {
        /// <summary>
        /// Insert is 0, so it is the value of a freshly created
        /// ImportConfig.PrimaryKeyRepeatOperateType.
        /// </summary>
        Insert = 0,
        Update = 0x1,
        NotImport = 0x2,
        // Names the other parts use for these values.
        Cancel = NotImport,
    }

    /// <summary>
    /// 导入保存更改数据类型
    /// </summary>
    public enum ImportSaveChangeType
    {
        /// <summary>
        /// All (0) is the default when nothing is set. OnlyUpdate and OnlyInsert each narrow it.
        /// </summary>
        All = 0,
        OnlyUpdate = 0x1,
        OnlyInsert = 0x2,
        // Names the other parts use for these values.
        None = All,
        NoAction = All,
        New = OnlyInsert,
        NewOnly = OnlyInsert,
        AllCannotImport = OnlyInsert,
        Update = OnlyUpdate,
        UpdateOnly = OnlyUpdate,
        AllCanImport = OnlyUpdate,
    }
}
