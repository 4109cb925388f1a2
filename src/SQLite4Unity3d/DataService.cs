using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.IO;
using SQLite4Unity3d;
using SQLite;
#if !UNITY_EDITOR
using System;
#endif


public class Person
{
    [PrimaryKey, AutoIncrement]
    public int Id { get; set; }
    public string Name { get; set; }
    public string Surname { get; set; }

    public int Age { get; set; }

    public override string ToString ()
    {
        return string.Format ("[Person: Id={0}, Name={1},  Surname={2}, Age={3}]", Id, Name, Surname, Age);
    }
}



public class GuanqianPerson
{
    [PrimaryKey, AutoIncrement]
    public int Id { get; set; }
    public string ShiJian { get; set; }

    public int Age { get; set; }
	
	public void GuanqianPerson1 (int Id,string ShiJian,int Age){
		this.Id=Id;
		this.ShiJian=ShiJian;
		this.Age=Age;
	}
	

    public override string ToString ()
    {
        return string.Format ("[Person: Id={0}, DeFen={1},  Age={2}]", Id, ShiJian, Age);
    }
}



public class DataService  {
	

	private SQLiteConnection _connection;
	
	public DataService(string DatabaseName){


		
			#if UNITY_EDITOR
		var dbPath = string.Format(@"Assets/StreamingAssets/{0}",DatabaseName);
		bool exists = System.IO.File.Exists (dbPath);
        #else
        // check if file exists in Application.persistentDataPath
        var filepath = string.Format("{0}/{1}", Application.persistentDataPath, DatabaseName);
		bool exists = System.IO.File.Exists(filepath);
        
		if (!exists) {
            Debug.Log("Database not in Persistent path");
		

            // if it doesn't ->
			var loadDb = new WWW("jar:file://" + Application.dataPath + "!/assets/" +DatabaseName);  // this is the path to your StreamingAssets in android
            // CAN'T use System.IO.File.Copy !!!
			while (!loadDb.isDone) {}
			File.WriteAllBytes(filepath, loadDb.bytes); 
			
            Debug.Log("Database written");
        }

		var dbPath = filepath;

		
		#endif
		
        _connection = new SQLiteConnection(dbPath, SQLiteOpenFlags.ReadWrite| SQLiteOpenFlags.Create , false);
        Debug.Log("Final PATH: " + dbPath);     

		
	}
	
    public void CreateDB(){
        _connection.DropTable<Person>();
        _connection.CreateTable<Person>(CreateFlags.None);
		
		
        _connection.InsertAll(new[]{
            new Person{
                Id = 5,
                Name = "Tom1",
                Surname = "Perez",
                Age = 56
            },
            new Person{
                Id = 2,
                Name = "Fred",
                Surname = "Arthurson",
                Age = 16
            },
            new Person{
                Id = 3,
                Name = "John",
                Surname = "Doe",
                Age = 25
            },
            new Person{
                Id = 4,
                Name = "Marco",
                Surname = "Bellini",
                Age = 37
            }
        });
    }
    
    public void CreateDB(GuanqianPerson person){
        _connection.DropTable<GuanqianPerson>();
        _connection.CreateTable<GuanqianPerson>(CreateFlags.None);
		
		_connection.InsertAll(new []{
            person
            });
		
		
    }

    public IEnumerable<Person> GetPersons(){
        return _connection.Table<Person>();
    }

 
    public IEnumerable<Person> GetPersonsNamedMarco(){
        return _connection.Table<Person>().Where(x => x.Name == "Marco");
    }


    public Person GetJohnny(){
        return _connection.Table<Person>().Where(x => x.Name == "Johnny").FirstOrDefault();
    }

    
    public Person CreatePerson(){
        Person p = new Person
        {
            Name = "Johnny",
            Surname = "Mnemonic",
            Age = 21
        };
        _connection.Insert(p);
        return p;
		
		
		
    }
	public void Update(int id,string ShiJian)
	{
		Debug.Log(" DeFen = " +ShiJian+" id = "+id);
		_connection.Update(new GuanqianPerson()
     {Id=id,ShiJian=ShiJian,Age=2});
	 if(id<6 && _connection.Find<GuanqianPerson>(id+1).Age==0){
         _connection.Update(new GuanqianPerson()
         {Id=id+1,ShiJian=string.Empty,Age=1});
	 }
		
	}
	
	
	public void  jianBiao()
	{
        _connection.DropTable<GuanqianPerson>();
        _connection.CreateTable<GuanqianPerson>(CreateFlags.None);
		
		GuanqianPerson model = new GuanqianPerson();
	    for(int i =1;i<11;i++){
		
		 
		if(i==1){ 
	   model.GuanqianPerson1 (i,string.Empty,1);
	
		}else{
		model.GuanqianPerson1 (i,string.Empty,0);
		}
		 _connection.Insert(model);
		
		}
	
	    
		
	}
	

       public int TianJIaShuJu(GuanqianPerson guanqianPerson)
    {
            return _connection.Update(guanqianPerson);
    }
	
  public IEnumerable<GuanqianPerson> GetQuanShuJu()
  {
          return _connection.Table<GuanqianPerson>();
  }

}

namespace SQLite4Unity3d {
	public class SQLiteException : System.Exception {
		public SQLite3.Result Result { get; private set; }

		protected SQLiteException (SQLite3.Result r,string message) : base(message) {
			Result = r;
		}

		public static SQLiteException New (SQLite3.Result r, string message) {
			return new SQLiteException(r, message);
		}
	}

	public class NotNullConstraintViolationException : SQLiteException {
		public IEnumerable<TableMapping.Column> Columns { get; protected set; }

		protected NotNullConstraintViolationException (SQLite3.Result r, string message) : this(r, message, null, null)
		{
		}

		protected NotNullConstraintViolationException (SQLite3.Result r, string message, TableMapping mapping, object obj)
			: base (r, message)
		{
			if (mapping != null && obj != null) {
				this.Columns = from c in mapping.Columns
							   where !c.IsNullable && c.GetValue (obj) == null
							   select c;
			}
		}

		public static new NotNullConstraintViolationException New (SQLite3.Result r, string message)
		{
			return new NotNullConstraintViolationException (r, message);
		}

		public static NotNullConstraintViolationException New (SQLite3.Result r, string message, TableMapping mapping, object obj)
		{
			return new NotNullConstraintViolationException (r, message, mapping, obj);
		}

		public static NotNullConstraintViolationException New (SQLiteException exception, TableMapping mapping, object obj)
		{
			return new NotNullConstraintViolationException (exception.Result, exception.Message, mapping, obj);
		}
	}
}
