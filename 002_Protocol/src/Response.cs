/*
 * Abstract base that holds an optional exception, which callers set and read through Error.
 */
using System;

public abstract class Response
{
    protected Exception error_;

    protected Response()
    {
    }

    public Exception Error
    {
        get
        {
            return this.error_;
        }
        set
        {
            this.error_ = value;
        }
    }
}
