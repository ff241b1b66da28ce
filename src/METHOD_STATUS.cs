namespace ZenbeFen.SDKModule.MethodGUI
{
    /// <summary>
    /// States of a method during execution.
    /// </summary>
    public enum METHOD_STATUS
    {
        /// <summary>Method not active </summary>
        INACTIVE = 0,
        /// <summary>Method sequence currently started</summary>
        BEGIN_METHOD_SEQUENCE = 1,
        /// <summary>Method sequence currently ended</summary>
        END_METHOD_SEQUENCE = 2,
        /// <summary>Method running</summary>
        RUNNING = 3,

        /// <summary>Waiting for user input during method</summary>
        WAITING_USER_INPUT = 4,
        /// <summary>Waiting for modules becoming ready</summary>
        WAITING_IO = 5,
        /// <summary>Special wait time</summary>
        WAITING_TIME = 6,

        /// <summary>Aborting currently</summary>
        ABORTING = 7,
        /// <summary>Method execution finished</summary>
        FINISHED = 8
    }
}
