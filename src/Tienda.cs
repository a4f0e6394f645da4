/*
 * Runs the shop against the coin balance stored in PlayerPrefs under "monedas". Purchase buttons
 * pass a "name;price" string; the price is deducted only when the balance covers it. Characters
 * unlock by storing "true" under their name, and power-ups add one to an integer under their name,
 * the same keys PowerUps spends. Start shows the balance, hides lock boxes of unlocked characters
 * and writes power-up counts. comprarPersonaje changes no UI, so refreshMonedas and
 * refreshPersonajes redraw afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using System;



public class Tienda : MonoBehaviour
{

    public Text text_monedas;
    public Transform[] list_personajes;
    public Transform[] list_powerups;
    int billetera;
    
	// Use this for initialization
    void Start()
    {
        try
        {
            printMonedas(text_monedas);
            checkPersonajes(list_personajes);
            updateCantidadPower();
            
        }
        catch (Exception e)
        {
            
            throw;
        }
    }
    
    public void refreshMonedas()
    {
        try
        {
            printMonedas(text_monedas);
        }
        catch (Exception e)
        {
            
            throw;
        }
    }

    
    void printMonedas(Text texto)
    {
        try
        {
            
            // billetera is updated before the text is written, so a null label is swallowed
            // without losing the balance.
            billetera = PlayerPrefs.GetInt("monedas");
            texto.text = billetera.ToString();
        }
        catch (NullReferenceException)
        {
        }
     }

    public void comprarPersonaje(string nombreyprecio)
    {
        // "Hero;150" gives nombre "Hero" and precio 150; a string without ';' or with a
        // non-numeric price throws before any coins change.
        String nombre = nombreyprecio.Split(';')[0];
        int precio = Int32.Parse(nombreyprecio.Split(';')[1]);

        
        billetera = PlayerPrefs.GetInt("monedas");
        // A balance equal to the price is enough and leaves 0; when it is too low, nothing is
        // stored.
        if (billetera >= precio)
        {
            PlayerPrefs.SetString(nombre, "true");
            PlayerPrefs.SetInt("monedas", billetera - precio);
        }
     else
        {

        }
    }

    public void comprarPowerUp(string nombreyprecio)
    {
        String nombre = nombreyprecio.Split(';')[0];
        int precio = Int32.Parse(nombreyprecio.Split(';')[1]);
        billetera = PlayerPrefs.GetInt("monedas");
        
        if (billetera >= precio)
        {
            // A key never set reads as 0, so the first purchase stores 1.
            PlayerPrefs.SetInt(nombre, PlayerPrefs.GetInt(nombre) + 1);
            PlayerPrefs.SetInt("monedas", billetera - precio);
                        
        }
        else
        {

        }
        // Counts are redrawn whether or not the purchase went through.
        updateCantidadPower();
        

    }

    public void checkPersonajes(Transform[] lista_personajes)
    {
        
        try
        {
            foreach (Transform personaje in lista_personajes)
            {
                String aux_desbloqueado = PlayerPrefs.GetString(personaje.name);

                if (aux_desbloqueado == "true")
                {
                    // Child index 4 of each character entry must be the lock-box button; clearing
                    // its colour and text hides the lock.
                    Button btn_caja = personaje.GetChild(4).GetComponent<Button>();
                    Image caja = btn_caja.GetComponent<Image>();
                    caja.color = Color.clear;
                    Text txt_caja = btn_caja.GetComponentInChildren<Text>();
                    txt_caja.text = string.Empty;
                }
            }
            
        }
        catch (Exception)
        {
        }
    }

    public void refreshPersonajes()
    {
        try
        {
            checkPersonajes(list_personajes);
        }
        catch (Exception)
        {
            
            throw;
        }
    }

   
    

    /// ///////// POWER UP
    /// 
   

    public void updateCantidadPower()
    {
        foreach (Transform powerup in list_powerups)
        {
            // Only entries named with one of these six keys get their child text set; other
            // entries are left untouched.
            if (powerup.name == "+1 Chance" | powerup.name == "Visible Enemies" | powerup.name== "Shrink" |powerup.name =="Destroy" |powerup.name == "Freeze" | powerup.name == "Magnet")
            {
                powerup.GetComponentInChildren<Text>().text = PlayerPrefs.GetInt(powerup.name).ToString();
            }
            
        }

    }


    

        

}
