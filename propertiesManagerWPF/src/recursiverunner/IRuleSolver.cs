/*
 * Declares a rule solver that lists its variables and re-solves from one given variable. It also
 * declares variables that expose an id, names and a value set, which is walked with reset, hasNext
 * and next.
 */
using System;
using System.Collections.Generic;

namespace propertiesManagerWPF.recursiverunner
{
    public interface IRuleSolver
    {
        bool initialize();
        void clear();
        List<IVariable> getVariables();
        List<IVariable> solve(IVariable var);
    }

    public interface IValues
    {
        void reset();
        string current();
        bool hasNext();
        string next();
        int currentWeight();
        int count();
    }

    public interface IVariable
    {
        Int64 id();
        string name();
        string dtname();
        IValues values();
        void reset();
    }
}
